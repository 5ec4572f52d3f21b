// Stand-in for UnityEngine.AudioSource: plays nothing aloud, but isPlaying follows Play, Stop and the clip's length.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool ignoreListenerVolume;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;

        private bool _playing;
        private float _endTime;

        public bool isPlaying => _playing && (loop || Time.unscaledTime < _endTime);

        public void Play() => Begin(clip);

        /// <summary>
        /// With loop set, a one-shot counts as playing until Stop; Unity never loops one-shots.
        /// </summary>
        public void PlayOneShot(AudioClip oneShotClip) => Begin(oneShotClip);

        public void Stop() => _playing = false;

        private void Begin(AudioClip playedClip)
        {
            _playing = playedClip != null;
            _endTime = Time.unscaledTime + (_playing ? playedClip.length : 0f);
        }
    }
}
