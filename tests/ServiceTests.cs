/*
 * Checks the services around a run: wave presets, the fairness modifier, save files, audio,
 * platform settings and store links, camera shake and sizing, analytics output and the debug log
 * file. Most cases call Load, drive one service through its public methods, and then read the
 * printed output, the debug lines, the save file or private fields named as strings. Some cases
 * change global engine state such as culture, platform or play mode, and one restores it in a
 * finally block so later cases start from the usual values.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 10 to 17: waves, fairness, saving, audio, game services, analytics, the camera and the debug log.
/// </summary>
public class ServiceTests : Arena
{
    private static SaveGameData Saved => SaveGameController.Instance.SaveGameData;

    [Fact]
    public void EachWaveButtonReplacesTheActionList()
    {
        WaveScriptableObject wave = ScriptableObject.CreateInstance<WaveScriptableObject>();
        // Expected action counts for Wave1 to Wave10, in button order.
        int[] counts = { 34, 16, 20, 22, 22, 32, 20, 32, 12, 22 };
        System.Action[] buttons = { wave.Wave1, wave.Wave2, wave.Wave3, wave.Wave4, wave.Wave5, wave.Wave6, wave.Wave7, wave.Wave8, wave.Wave9, wave.Wave10 };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each button is pressed twice; the count staying the same shows a press replaces the
            // list rather than appending to it.
            buttons[i]();
            buttons[i]();
            Assert.Equal(counts[i], wave.GunActionList.Count);
        }

        wave.Wave1();
        // Wave1 puts lasers only on guns 0 and 4, and Wave3 ends with an action on gun 0.
        Assert.Equal(new[] { 0, 4 }, wave.GunActionList.Where(action => action.ProjectileType == PoolController.PoolType.Laser).Select(action => action.GunID));
        wave.Wave3();
        Assert.Equal(0, wave.GunActionList.Last().GunID);
    }

    [Fact]
    public void FairnessMovesTheModifierAfterAGame()
    {
        Load();
        Saved.Score = 10f;
        FairnessController.Instance.AdjustFairness();
        // A score of 10 moves the modifier from zero to 0.002, and the value is saved to disk
        // straight away.
        Assert.Equal(0.002f, Saved.AlphaModifier, 5);
        Assert.Contains("\"AlphaModifier\":0.002", File.ReadAllText(Path.Combine(Application.persistentDataPath, "SaveGameData.json")));
    }

    [Fact]
    public void FairnessStreaksResetOnAChangeOfDirectionAndClamp()
    {
        Load();
        FairnessController fairness = FairnessController.Instance;
        float[] scores = { 10f, 10f, 40f, 40f, 10f };
        // The steps traced are +0.002, +0.004, -0.001, -0.002, +0.001: the step grows with a
        // streak in one direction and drops back when the direction flips.
        float[] modifiers = { 0.002f, 0.006f, 0.005f, 0.003f, 0.004f };
        for (int i = 0; i < scores.Length; i++)
        {
            Saved.Score = scores[i];
            fairness.AdjustFairness();
            Assert.Equal(modifiers[i], Saved.AlphaModifier, 5);
        }

        // The modifier is clamped to 0 to 0.2: 0.1995 rises to 0.2, and 0.0005 falls to 0.
        Saved.AlphaModifier = 0.1995f;
        Saved.Score = 10f;
        fairness.AdjustFairness();
        Assert.Equal(0.2f, Saved.AlphaModifier);
        Saved.AlphaModifier = 0.0005f;
        Saved.Score = 40f;
        fairness.AdjustFairness();
        Assert.Equal(0f, Saved.AlphaModifier);

        // With a target score of 0 neither the modifier nor the streak counter changes.
        ArenaScene.Set(fairness, "_targetScore", 0);
        Saved.AlphaModifier = 0.1f;
        int streak = Get<int>(fairness, "_consecutiveGamesCounter");
        fairness.AdjustFairness();
        Assert.Equal(0.1f, Saved.AlphaModifier);
        Assert.Equal(streak, Get<int>(fairness, "_consecutiveGamesCounter"));
    }

    [Fact]
    public void ASecondStartReadsWhatTheFirstSaved()
    {
        Load();
        Saved.Coin = 7;
        SaveGameController.Instance.SaveGame();

        // Reset followed by Load starts the game again over the same folder, so the coin count
        // must come back from the file.
        Reset(Application.persistentDataPath);
        Load();
        Assert.Equal(7, Saved.Coin);
        Assert.Equal("7", Find<UIViewCoin>().GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void AudioPlaysMusicAndEffects()
    {
        Load();
        AudioController audio = AudioController.Instance;
        // Background music already plays after Load.
        Assert.True(audio.IsBackgroundMusicPlaying());
        audio.StopAllBackgroundMusic();
        Assert.False(audio.IsBackgroundMusicPlaying());
        audio.PlayBackgroundMusicAndStopOthers(AudioController.BackgroundMusicType.Default);
        audio.StopAllBackgroundMusicExcept(AudioController.BackgroundMusicType.Default);
        Assert.True(audio.IsBackgroundMusicPlaying());
        audio.StopBackgroundMusic(AudioController.BackgroundMusicType.Default);
        Assert.False(audio.IsBackgroundMusicPlaying());
        audio.PlayBackgroundMusic(AudioController.BackgroundMusicType.Default);
        Assert.True(audio.IsBackgroundMusicPlaying());

        audio.SetBackgroundMusicVolume(1f);
        // A music volume of 1 gives a source volume of 0.152, and an effects volume of 0.5 is
        // expected to leave the listener volume at 0.152.
        Assert.Equal(0.152f, Get<System.Collections.Generic.List<AudioSource>>(audio, "_backgroundMusicAudioSourceList")[0].volume, 3);
        audio.SetSoundEffectsVolume(0.5f);
        Assert.Equal(0.152f, AudioListener.volume, 3);

        audio.PlaySoundEffect(AudioController.SoundEffectType.Coin);
        // The first effect creates exactly one pooled source, played at volume 0.8.
        AudioSource effect = Get<System.Collections.Generic.List<AudioSource>>(audio, "_soundEffectsAudioSourceList").Single();
        Assert.True(effect.isPlaying);
        Assert.Equal(0.8f, effect.volume);
    }

    [Fact]
    public void EffectsAreSkippedAtTheStartAndPooledUpToTen()
    {
        // Loading without running a frame leaves the game in its first frame, when effects are
        // skipped and no source is made.
        ArenaScene.Load();
        AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Hit);
        var sources = Get<System.Collections.Generic.List<AudioSource>>(AudioController.Instance, "_soundEffectsAudioSourceList");
        Assert.Empty(sources);

        Engine.Frame(Frame);
        for (int i = 0; i < 12; i++)
        {
            AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Hit);
        }

        // Twelve requests in one frame create only ten sources.
        Assert.Equal(10, sources.Count);
        Engine.Run(0.6f);
        // After 0.6 s the earlier effects have finished, so a new one reuses a source and only
        // that one plays.
        AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Hit);
        Assert.Equal(10, sources.Count);
        Assert.Single(sources, source => source.isPlaying);
    }

    [Fact]
    public void GameServicesRunForTheGame()
    {
        // The invariant culture fixes the grouping separator to a comma for the number format
        // checked below.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Load();
        GameController game = GameController.Instance;
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.True(Input.multiTouchEnabled);

        game.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        game.ResumeGame();
        Assert.Equal(1f, Time.timeScale);

        int vibrations = Handheld.VibrateCount;
        game.Vibrate();
        Saved.VibrateEnabled = false;
        game.Vibrate();
        // The second call is skipped because vibration is turned off, so the count rises by one.
        Assert.Equal(vibrations + 1, Handheld.VibrateCount);

        Vector3 start = Camera.main.transform.position;
        game.ShakeCamera(0.3f, 0.5f, 10, 90f);
        // During the first 0.2 s the camera moves between 0.01 and 0.5 units from its start; after
        // 0.2 s more it is back at the start.
        Assert.InRange(Peak(() => Vector3.Distance(Camera.main.transform.position, start), 0.2f), 0.01f, 0.5f);
        Engine.Run(0.2f);
        Assert.Equal(start.ToString(), Camera.main.transform.position.ToString());

        string printed = Printed(game.RateGame);
        Assert.Contains("Analytics: event UIButtonRateGame", printed);
        Assert.Contains("open " + game.AndroidURL, printed);
        Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), game.CheckInternetAvailability());
        Assert.Equal("1,234,567", game.NumberToStringCommaNumber(1234567));
        // 75.34 seconds formats as minutes, seconds and tenths: 1 minute, 15 seconds, tenth 3.
        Assert.Equal("1:15:3", game.NumberToTimer(75.34f));
    }

    [Fact]
    public void OnlyOneCameraShakeRunsAndStopEndsIt()
    {
        Load();
        GameController game = GameController.Instance;
        game.ShakeCamera(1f, 0.5f, 10, 90f);
        // A second shake while one is running is ignored, so the one-second shake is still active
        // at 0.3 s.
        game.ShakeCamera(0.1f, 0.5f, 10, 90f);
        Engine.Run(0.3f);
        Assert.True(Get<bool>(game, "_shakingCamera"));

        game.PauseGame();
        Vector3 paused = Camera.main.transform.position;
        // While paused the camera holds still across 25 frames totalling one second.
        for (int frame = 0; frame < 25; frame++)
        {
            Engine.Frame(0.04f);
            Assert.Equal(paused.ToString(), Camera.main.transform.position.ToString());
        }

        game.ResumeGame();
        game.StopShakingCamera();
        Vector3 stopped = Camera.main.transform.position;
        Engine.Run(0.1f);
        Assert.Equal(stopped.ToString(), Camera.main.transform.position.ToString());
        Assert.False(Get<bool>(game, "_shakingCamera"));
    }

    [Fact]
    public void RateGameOpensTheStoreOfThePlatform()
    {
        Load();
        GameController game = GameController.Instance;
        foreach (RuntimePlatform platform in new[] { RuntimePlatform.Android, RuntimePlatform.WindowsEditor, RuntimePlatform.WSAPlayerARM, RuntimePlatform.WSAPlayerX64, RuntimePlatform.WSAPlayerX86 })
        {
            // Android and the Windows platforms all open the Android store link, followed directly
            // by a line break.
            Application.platform = platform;
            Assert.Contains("open " + game.AndroidURL + "\n", Printed(game.RateGame));
        }

        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains("open " + game.IOSURL + "&action=write-review", Printed(game.RateGame));
        Application.platform = RuntimePlatform.LinuxPlayer;
        // Platforms not handled open nothing at all.
        Assert.DoesNotContain("open", Printed(game.RateGame));
    }

    [Fact]
    public void ThePublishCheckLogsAnErrorPerMissingValue()
    {
        Load();
        GameController game = GameController.Instance;
        game.CheckGameControllerBeforePublish();
        // With default settings the check logs three build errors.
        Assert.Equal(3, DebugLines().Count(line => line.StartsWith("LogError: Build Error")));

        game.SetDefaultIcon(new Sprite());
        ArenaScene.Set(game, "_uwpMicrosoftAdBannerAdUnitId", "unit");
        ArenaScene.Set(game, "_uwpMicrosoftAdBannerApplicationId", "app");
        ArenaScene.Set(game, "_iOSURL", "");
        // Supplying the icon and ad ids but clearing the iOS link leaves one new error, so the
        // total becomes four; the iOS line is second to last because another line follows it.
        game.CheckGameControllerBeforePublish();
        Assert.Equal(4, DebugLines().Count(line => line.StartsWith("LogError: Build Error")));
        Assert.Contains("iOS store page", DebugLines()[^2]);
    }

    [Fact]
    public void NumberToTimerDropsHours()
    {
        Load();
        // 3675 seconds is 61 minutes 15 seconds; hours are dropped, so the minutes show as 1.
        Assert.Equal("1:15:0", GameController.Instance.NumberToTimer(3675f));
    }

    [Fact]
    public void TheAnalyticsTrackerSendsTheEvent()
    {
        Load();
        Assert.Contains("Analytics: event UIButtonShop", Printed(() => UnityAnalyticsController.Instance.TriggerEvent("UIButtonShop")));
    }

    [Fact]
    public void TheCameraKeepsTheReferenceWidth()
    {
        Load();
        // The orthographic size scales inversely with the screen aspect, keeping the visible width
        // fixed.
        Assert.Equal(5f * 0.5625f / ArenaScene.ScreenAspect, Camera.main.orthographicSize, 4);
    }

    [Fact]
    public void DebugWritesToTheDebugFile()
    {
        Load();
        Debug.Log("one");
        Debug.LogWarning("two", null);
        Debug.LogError("three");
        // Each call appends one line to the debug file, prefixed by the call's name.
        Assert.Equal(new[] { "Log: one", "LogWarning: two", "LogError: three" }, DebugLines());
    }

    [Fact]
    public void DebugDoesNothingWithoutADebugFileOrOutsidePlay()
    {
        // Before Load there is no debug file, so the error is not written.
        Debug.LogError("nowhere");
        Assert.Empty(DebugLines());

        Load();
        Application.isPlaying = false;
        try
        {
            Debug.Log("edit mode");
        }
        finally
        {
            // Play mode is restored even if the log call throws, so later cases run in play mode.
            Application.isPlaying = true;
        }

        Assert.Empty(DebugLines());
    }
}
