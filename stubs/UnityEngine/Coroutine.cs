// Stand-in for UnityEngine.Coroutine: one running IEnumerator of a MonoBehaviour, resumed by Engine.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal bool _stopped;
        internal float _resumeTime;
        internal int _resumeFrame;
    }
}
