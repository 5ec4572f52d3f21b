/*
 * Persistent singleton that applies frame-rate and multi-touch settings on Start and offers shared
 * helpers. It keeps play and game-over counters, pauses and resumes through Time.timeScale, and
 * handles optional vibration, a DOTween camera shake, the store review link, a reachability check
 * and number formatting. It also has a pre-publish check that logs missing store and ad settings.
 * The _shakingCamera flag is set by ShakeCamera and cleared by the tween's completion or by
 * StopShakingCamera, so only one shake runs at a time.
 */
using System;
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public enum TargetFrameRateType
    {
        Uncapped,
        ThirtyFramesPerSecond,
        SixtyFramesPerSecond
    }

    [ReadOnly]
    [SerializeField]
    private int _gamePlayCounter;

    public int GamePlayCounter
    {
        get { return _gamePlayCounter; }
        private set { this._gamePlayCounter = value; }
    }

    [ReadOnly]
    [SerializeField]
    private int _gameOverCounter;

    public int GameOverCounter
    {
        get { return _gameOverCounter; }
        private set { this._gameOverCounter = value; }
    }

    [TitleGroup("Universal Windows Platform Info", boldTitle: true, horizontalLine: true, indent: false)]
    [SerializeField]
    private string _uwpMicrosoftAdBannerAdUnitId;

    public string UWPMicrosoftAdBannerAdUnitId
    {
        get { return _uwpMicrosoftAdBannerAdUnitId; }
        private set { this._uwpMicrosoftAdBannerAdUnitId = value; }
    }

    [SerializeField]
    private string _uwpMicrosoftAdBannerApplicationId;

    public string UWPMicrosoftAdBannerApplicationId
    {
        get { return _uwpMicrosoftAdBannerApplicationId; }
        private set { this._uwpMicrosoftAdBannerApplicationId = value; }
    }

    [TitleGroup("Store Page Info", boldTitle: true, horizontalLine: true, indent: false)]
    [SerializeField]
    private Sprite _defaultIconRoundedSprite;

    public Sprite DefaultIconRoundedSprite
    {
        get { return _defaultIconRoundedSprite; }
        private set { this._defaultIconRoundedSprite = value; }
    }

    [SerializeField]
    private string _androidURL;

    public string AndroidURL
    {
        get { return _androidURL; }
        private set { this._androidURL = value; }
    }

    [SerializeField]
    private string _iOSURL;

    public string IOSURL
    {
        get { return _iOSURL; }
        private set { this._iOSURL = value; }
    }

    [TitleGroup("General Game Info", boldTitle: true, horizontalLine: true, indent: false)]
    [SerializeField]
    private TargetFrameRateType _targetFrameRate = TargetFrameRateType.SixtyFramesPerSecond;

    [SerializeField]
    private bool _multiTouchEnabled = true;

    private bool _shakingCamera;

    /// <summary>
    /// A second instance destroys its whole GameObject and returns, so only the first survives
    /// scene loads.
    /// </summary>
    private void Awake()
    {
        // check singleton
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        // ThirtyFramesPerSecond uses vSyncCount 2, one frame every second vertical blank. Sixty
        // sets vSyncCount 0 so that targetFrameRate takes effect. Uncapped changes neither setting
        // and leaves whatever values were already set.
        if (_targetFrameRate == TargetFrameRateType.ThirtyFramesPerSecond)
        {
            Application.targetFrameRate = 30;
            QualitySettings.vSyncCount = 2;
        }
        else if (_targetFrameRate == TargetFrameRateType.SixtyFramesPerSecond)
        {
            Application.targetFrameRate = 60;
            QualitySettings.vSyncCount = 0;
        }

        Input.multiTouchEnabled = _multiTouchEnabled;
    }

    public void IncrementGamePlayCounter()
    {
        _gamePlayCounter++;
    }

    public void IncrementGameOverCounter()
    {
        _gameOverCounter++;
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;
    }

    public void Vibrate()
    {
        if (SaveGameController.Instance.SaveGameData.VibrateEnabled)
        {
            Handheld.Vibrate();
        }
    }

    public void ShakeCamera(float duration, float strength, int vibrato, float randomness)
    {
        // A shake requested while one is running is ignored rather than queued or restarted;
        // DoneShaking clears the flag when the tween completes.
        if (_shakingCamera)
        {
            return;
        }

        _shakingCamera = true;

        Camera cameraMain = Camera.main;
        cameraMain.DOShakePosition(duration, strength, vibrato, randomness).OnComplete(DoneShaking);
    }

    public void StopShakingCamera()
    {
        if (!_shakingCamera)
        {
            return;
        }

        _shakingCamera = false;

        Camera cameraMain = Camera.main;
        // DOKill stops the tween without completing it, so its OnComplete callback, DoneShaking,
        // does not run; that is why the flag is cleared above.
        cameraMain.DOKill();
    }

    public void RateGame()
    {
        // Sound and analytics fire on every call, even on platforms where no URL is opened below.
        AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.ButtonClick);

        UnityAnalyticsController.Instance.TriggerEvent("UIButtonRateGame");

        // Windows Store builds and the Windows editor share the Android link; any platform not
        // listed opens nothing.
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WSAPlayerARM ||
            Application.platform == RuntimePlatform.WSAPlayerX64 ||
            Application.platform == RuntimePlatform.WSAPlayerX86)
        {
            Application.OpenURL(AndroidURL);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The suffix starts with &, so it only forms a query parameter when IOSURL already
            // contains a ?.
            Application.OpenURL(IOSURL + "&action=write-review");
        }
    }

    public bool CheckInternetAvailability()
    {
        // internetReachability only reports whether a carrier or local network route exists, not
        // that a request will succeed.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }

        return false;
    }

    public void SetDefaultIcon(Sprite defaultIconSprite)
    {
        _defaultIconRoundedSprite = defaultIconSprite;
    }

    public void CheckGameControllerBeforePublish()
    {
        // The checks are independent and only log errors, so one call reports every missing field
        // and execution continues.
        if (_defaultIconRoundedSprite == null)
        {
            Debug.LogError(
                "Build Error - Default Icon Rounded not setup properly (_Art/DefaultIcon/DefaultIconRounded.png file path required).\nWill fail publish build.");
        }

        if (_uwpMicrosoftAdBannerAdUnitId.IsNullOrEmpty())
        {
            Debug.LogError(
                "Build Error - UWP Microsoft Advertising Banner Ad Unit ID not setup properly.\nWill fail UWP publish build.");
        }

        if (_uwpMicrosoftAdBannerApplicationId.IsNullOrEmpty())
        {
            Debug.LogError(
                "Build Error - UWP Microsoft Advertising Banner Application ID not setup properly.\nWill fail UWP publish build.");
        }

        if (_androidURL.IsNullOrEmpty())
        {
            Debug.LogError(
                "Build Error - Android store page URL not setup properly.\nWill fail android publish build.");
        }

        if (_iOSURL.IsNullOrEmpty())
        {
            Debug.LogError("Build Error - iOS store page URL not setup properly.\nWill fail iOS publish build.");
        }
    }

    public string NumberToStringCommaNumber(int number)
    {
        // n0 adds the current culture's group separators and no decimals, e.g. 1234567 becomes
        // 1,234,567 under an English culture.
        return string.Format("{0:n0}", number);
    }

    public string NumberToTimer(float seconds)
    {
        // Only the Minutes component is shown, so hours drop out: 83.5 seconds gives 1:23:5
        // (tenths from 500 ms / 100), and 3725 seconds gives 2:05:0.
        TimeSpan time = TimeSpan.FromSeconds(seconds);

        return string.Format("{0:D1}:{1:D2}:{2:D1}", time.Minutes, time.Seconds, time.Milliseconds / 100);
    }

    private void DoneShaking()
    {
        _shakingCamera = false;
    }
}
