// Stand-in for Odin's Sirenix.OdinInspector.SerializedScriptableObject: a ScriptableObject whose
// dictionaries Odin would serialize; here they are plain fields set in code.
namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
    }
}
