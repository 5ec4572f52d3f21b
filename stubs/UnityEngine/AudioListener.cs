// Stand-in for UnityEngine.AudioListener: the ears of the scene and the global effects volume.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
