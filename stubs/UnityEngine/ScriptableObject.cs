// Stand-in for UnityEngine.ScriptableObject: a data asset made in code.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => System.Activator.CreateInstance<T>();
    }
}
