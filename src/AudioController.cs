/*
 * Plays looping background music and pooled one-shot sound effects on AudioSources added to the
 * object that holds the required AudioListener. Awake keeps the first instance alive across
 * scenes, then reads AssetController.Instance.AudioAsset. It creates one music source per
 * dictionary entry and starts the Default track. Each music method maps a BackgroundMusicType to
 * the source at its integer value. Sound effects look up their clip and volume in the same asset,
 * then either reuse an idle pooled source or add a new one.
 */
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
[RequireComponent(typeof(AudioListener))]
public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    private AudioListener _audioListener;

    private AudioSource _backgroundMusicAudioSource;
    /// <summary>
    /// Index i holds the source for the BackgroundMusicType whose integer value is i. Enum values
    /// must therefore stay contiguous from zero, and the dictionary needs an entry for every value
    /// used.
    /// </summary>
    private List<AudioSource> _backgroundMusicAudioSourceList = new List<AudioSource>();
    /// <summary>
    /// Grows on demand in PlayOneShotSoundEffect up to 10 sources, and no source is ever removed
    /// from it.
    /// </summary>
    private readonly List<AudioSource> _soundEffectsAudioSourceList = new List<AudioSource>();
    /// <summary>
    /// Seconds after a scene load during which sound-effect requests are dropped.
    /// </summary>
    private float _waitTimeSinceSceneLoad = 0.01f;

    public enum BackgroundMusicType
    {
        Default
    }

    public enum SoundEffectType
    {
        ButtonClick,
        Lost,
        Hit,
        Coin
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        _audioListener = GetComponent<AudioListener>();

        _backgroundMusicAudioSource = _audioListener.gameObject.AddComponent<AudioSource>();

        // AssetController's Awake must have run before this line, since its Instance and
        // AudioAsset are read here. For example, a dictionary with one entry creates one source,
        // at index 0.
        int backgroundMusicAudioSourcesToCreate = AssetController.Instance.AudioAsset.BackgroundMusicDictionary.Count;
        for (int i = 0; i < backgroundMusicAudioSourcesToCreate; i++)
        {
            AudioSource backgroundAudioSource = _audioListener.gameObject.AddComponent<AudioSource>();
            _backgroundMusicAudioSourceList.Add(backgroundAudioSource);
        }

        // Default has value 0, so this needs a source at index 0 and a Default key in the
        // dictionary.
        PlayBackgroundMusic(BackgroundMusicType.Default);
    }

    private void Start()
    {

    }

    public void PlayBackgroundMusic(BackgroundMusicType backgroundMusicType)
    {
        int enumInt = (int)backgroundMusicType;

        // A source that is already playing is left alone, so repeated calls do not restart the
        // track.
        if (!_backgroundMusicAudioSourceList[enumInt].isPlaying)
        {
            PlayMusic(AssetController.Instance.AudioAsset.BackgroundMusicDictionary[backgroundMusicType], enumInt);
        }
    }

    public void PlayBackgroundMusicAndStopOthers(BackgroundMusicType backgroundMusicType)
    {
        // Stops every other track first, so at most the requested track is playing afterwards.
        StopAllBackgroundMusicExcept(backgroundMusicType);

        int enumInt = (int)backgroundMusicType;

        if (!_backgroundMusicAudioSourceList[enumInt].isPlaying)
        {
            PlayMusic(AssetController.Instance.AudioAsset.BackgroundMusicDictionary[backgroundMusicType], enumInt);
        }
    }

    public void StopBackgroundMusic(BackgroundMusicType backgroundMusicType)
    {
        int enumInt = (int)backgroundMusicType;

        _backgroundMusicAudioSourceList[enumInt].Stop();
    }

    public void StopAllBackgroundMusic()
    {
        for (int i = 0; i < _backgroundMusicAudioSourceList.Count; i++)
        {
            if (_backgroundMusicAudioSourceList[i].isPlaying)
            {
                _backgroundMusicAudioSourceList[i].Stop();
            }
        }
    }

    public void StopAllBackgroundMusicExcept(BackgroundMusicType backgroundMusicType)
    {
        for (int i = 0; i < _backgroundMusicAudioSourceList.Count; i++)
        {
            if (i != (int)backgroundMusicType)
            {
                if (_backgroundMusicAudioSourceList[i].isPlaying)
                {
                    _backgroundMusicAudioSourceList[i].Stop();
                }
            } 
        }
    }

    public void PlaySoundEffect(SoundEffectType soundEffectType)
    {
        PlayOneShotSoundEffect(AssetController.Instance.AudioAsset.SoundEffectDictionary[soundEffectType]);
    }

    public void SetBackgroundMusicVolume(float volume)
    {
        // The input is halved and then raised to the power e. A value of 2 gives full volume, and
        // 1 gives 0.5^e, about 0.15, so low settings stay quiet.
        float calculatedVolume = (float)System.Math.Pow(volume / 2f, System.Math.E);
        for (int i = 0; i < _backgroundMusicAudioSourceList.Count; i++)
        {
            _backgroundMusicAudioSourceList[i].volume = calculatedVolume;
        }
    }

    public void SetSoundEffectsVolume(float volume)
    {
        // Uses the same e curve without halving: 1 gives 1, and 0.5 gives about 0.15.
        float calculatedVolume = (float)System.Math.Pow(volume, System.Math.E);

        // AudioListener.volume is global. Music sources are exempt once PlayMusic has set
        // ignoreListenerVolume on them, so in practice this scales only sound effects.
        AudioListener.volume = calculatedVolume;
    }

    public bool IsBackgroundMusicPlaying()
    {
        // The music plays on the per-track sources in the list, so any one of them playing counts.
        for (int i = 0; i < _backgroundMusicAudioSourceList.Count; i++)
        {
            if (_backgroundMusicAudioSourceList[i].isPlaying)
            {
                return true;
            }
        }

        return false;
    }

    private void PlayMusic(AudioClip playAudioClip, int audioSourceIndex)
    {
        // These settings are reapplied on every play. The source then loops its clip until stopped
        // and ignores the listener volume.
        _backgroundMusicAudioSourceList[audioSourceIndex].rolloffMode = AudioRolloffMode.Linear;

        _backgroundMusicAudioSourceList[audioSourceIndex].loop = true;
        _backgroundMusicAudioSourceList[audioSourceIndex].clip = playAudioClip;
        _backgroundMusicAudioSourceList[audioSourceIndex].ignoreListenerVolume = true;
        _backgroundMusicAudioSourceList[audioSourceIndex].playOnAwake = false;

        _backgroundMusicAudioSourceList[audioSourceIndex].Play();
    }

    private void PlayOneShotSoundEffect(SoundEffectData soundEffectData)
    {
        // Ignore playing the sfxClip at the beginning of the scene
        if (Time.timeSinceLevelLoad < _waitTimeSinceSceneLoad)
        {
            return;
        }

        // Records whether an idle pooled source took the clip, so a new source is added only when
        // none did.
        bool audioSourcePlaying = false;
        if (_soundEffectsAudioSourceList.Count > 0)
        {
            for (int i = 0; i < _soundEffectsAudioSourceList.Count; i++)
            {
                if (!_soundEffectsAudioSourceList[i].isPlaying)
                {
                    _soundEffectsAudioSourceList[i].volume = soundEffectData.Volume;
                    // The volume is set first because PlayOneShot(clip) plays at the source's own
                    // volume.
                    _soundEffectsAudioSourceList[i].PlayOneShot(soundEffectData.AudioClip);
                    audioSourcePlaying = true;
                    break;
                }
            }
        }

        // The pool stops at 10 sources. When all 10 are busy, the request ends without playing
        // anything.
        if (!audioSourcePlaying && _soundEffectsAudioSourceList.Count < 10)
        {
            AudioSource tempAudioSource = _audioListener.gameObject.AddComponent<AudioSource>();
            tempAudioSource.rolloffMode = AudioRolloffMode.Linear;
            tempAudioSource.playOnAwake = false;
            tempAudioSource.volume = soundEffectData.Volume;
            tempAudioSource.PlayOneShot(soundEffectData.AudioClip);

            // The new source joins the pool and can serve later calls once it is idle.
            _soundEffectsAudioSourceList.Add(tempAudioSource);   
        }   
    }
}

/// <summary>
/// Holds the clip and playback volume for one effect and serves as the value type of
/// AudioAsset.SoundEffectDictionary. Volume is limited to 0–1 in the Inspector and defaults to
/// full.
/// </summary>
[System.Serializable]
public class SoundEffectData
{
    public AudioClip AudioClip;
    [Range(0, 1)]
    public float Volume = 1;
}
