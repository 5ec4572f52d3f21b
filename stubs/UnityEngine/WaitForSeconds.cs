// Stand-in for UnityEngine.WaitForSeconds: a coroutine pause in scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }
}
