// Stand-in for UnityEngine.Gizmos: the editor's scene drawing; there is no scene view to draw in here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
