// Stand-in for UnityEngine.QualitySettings: the vSync setting.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
