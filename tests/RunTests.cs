/*
 * Drives whole runs of the arena game through the shared Arena harness and checks the rules each
 * run relies on: starting a run, gun waves, projectile flight, joystick input, hits, coins, score,
 * losing, and drawing waves by score. Most cases call Load or Play first, then advance simulated
 * time with Engine.Run or single frames with Engine.Frame, and read private fields by name through
 * Get. Shared singletons such as SaveGameController, GunArrayController and PoolController carry
 * state between the steps of a case, so each step depends on the steps before it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using PoolType = PoolController.PoolType;

/// <summary>
/// Jobs 1 to 9: a run in the arena, from Play to the menu, and the rules it rests on.
/// </summary>
public class RunTests : Arena
{
    /// <summary>
    /// Every case reads and writes the save data through this singleton, so a value set before a
    /// call is the value that call sees.
    /// </summary>
    private static SaveGameData Saved => SaveGameController.Instance.SaveGameData;

    /// <summary>
    /// Gun slots are the children of the gun array, indexed by gun id; in these cases a slot's
    /// child 0 collects fired projectiles and its child 1 carries the GunController.
    /// </summary>
    private static Transform GunSlot(int gunId) => GunArrayController.Instance.transform.GetChild(gunId);

    /// <summary>
    /// Builds a throwaway wave holding only the given actions, so a case controls exactly what the
    /// gun array queues.
    /// </summary>
    private static WaveScriptableObject Wave(params WaveScriptableObject.GunActionSequence[] actions)
    {
        WaveScriptableObject wave = ScriptableObject.CreateInstance<WaveScriptableObject>();
        wave.GunActionList.AddRange(actions);
        return wave;
    }

    /// <summary>
    /// Activates a pooled projectile at a chosen point, which lets a case stage a hit without
    /// waiting for a gun to fire.
    /// </summary>
    private static GameObject Spawn(PoolType poolType, Vector3 position)
    {
        GameObject projectile = PoolController.Instance.GetPooledObject(poolType);
        projectile.SetActive(true);
        projectile.transform.position = position;
        return projectile;
    }

    [Fact]
    public void PlayStartsARunWithTheEquippedSkin()
    {
        Load();
        // Score is set to a non-zero value so the reset to zero below proves that starting a run
        // clears it.
        Saved.CurrentEquippedShopItem = 3;
        Saved.Score = 42f;
        Find<UIController>().UIGame();

        PlayerController player = Find<PlayerController>();
        Assert.Equal(1, GameController.Instance.GamePlayCounter);
        Assert.Equal(0f, Saved.Score);
        // Equipped item 3 is expected to spawn the square skin prefab, so the clone name shows
        // which skin was picked.
        Assert.Equal("PlayerSquareSkin(Clone)", player.name);
        Assert.Equal("PlayerContainer", player.transform.parent.name);
        Assert.Equal(Vector3.zero.ToString(), player.transform.position.ToString());
        Assert.Equal(100f, Health(player));
        // Coins start with their colliders off, so none can be collected before they appear.
        Assert.All(Object.FindObjectsOfType<Coin>(), coin => Assert.False(coin.GetComponent<CircleCollider2D>().enabled));
        Assert.NotEmpty(Get<List<WaveScriptableObject.GunActionSequence>>(GunArrayController.Instance, "_actionQueue"));
        Assert.Equal(UIController.UIType.Game, Find<UIController>().ActiveUI);
    }

    [Fact]
    public void GunWavesReleaseEachActionWhenItsDelayHasPassed()
    {
        Play(quietGuns: true);
        GunController gun = GunSlot(2).GetChild(1).GetComponent<GunController>();
        GunArrayController.Instance.QueueUpWaveActions(Wave(new WaveScriptableObject.GunActionSequence
        {
            GunID = 2, ProjectileType = PoolType.StrongerBullet, DelayBeforeStart = 1f, DelayBetweenShots = 0.5f, Repeats = 1f
        }));

        // Queued at t, released once t + 3 + 1 < time + 1: three seconds on.
        Engine.Run(2.9f);
        Assert.Null(Get<object>(gun, "_currentGunActionSequence"));
        Engine.Run(0.6f);
        // At 3.5 s the action is running: the gun sprite turns magenta as a warning before the
        // first shot, and the queue still holds other actions.
        AssertColor(Color.magenta, gun.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
        Assert.NotEmpty(Get<List<WaveScriptableObject.GunActionSequence>>(GunArrayController.Instance, "_actionQueue"));
        Assert.Equal(0, GunSlot(2).GetChild(0).childCount);

        // The first shot comes at about 4.3 s, roughly one second after release, and the second
        // follows 0.5 s later.
        Engine.Run(0.8f);
        Assert.Equal(1, GunSlot(2).GetChild(0).childCount);
        Engine.Run(0.5f);
        Assert.Equal(2, GunSlot(2).GetChild(0).childCount);
        // Repeats of 1 gives two shots (repeats plus one), after which the gun drops its sequence.
        Assert.Null(Get<object>(gun, "_currentGunActionSequence"));
        Assert.Equal(PoolType.StrongerBullet, Get<PoolType>(GunSlot(2).GetChild(0).GetChild(0).GetComponent<ProjectileController>(), "_projectilePoolType"));
    }

    [Fact]
    public void GunRulesPairLasersFireRepeatsPlusOneAndHoldOffTheGameScreen()
    {
        Play(quietGuns: true);
        // A delay of -3 cancels the three-second lead, so the action starts almost at once;
        // repeats of 2 means three laser shots 0.2 s apart.
        GunArrayController.Instance.QueueUpWaveActions(Wave(new WaveScriptableObject.GunActionSequence
        {
            GunID = 3, ProjectileType = PoolType.Laser, DelayBeforeStart = -3f, DelayBetweenShots = 0.2f, Repeats = 2f
        }));
        Engine.Run(1.6f);
        // An action on gun 3 also fires from gun 11, so each muzzle must hold all three lasers,
        // unrotated.
        foreach (int gunId in new[] { 3, 11 })
        {
            Transform muzzle = GunSlot(gunId).GetChild(0);
            Assert.Equal(3, muzzle.childCount);
            Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(Quaternion.identity.ToString(), muzzle.GetChild(i).localRotation.ToString()));
        }

        // With the continue screen active, a new action stays queued and gun 5 never starts it,
        // even after time is resumed.
        Find<UIController>().UIGameContinue();
        GameController.Instance.ResumeGame();
        GunArrayController.Instance.QueueUpWaveActions(Wave(new WaveScriptableObject.GunActionSequence { GunID = 5, DelayBeforeStart = -3f }));
        Engine.Run(2f);
        Assert.Null(Get<object>(GunSlot(5).GetChild(1).GetComponent<GunController>(), "_currentGunActionSequence"));
        Assert.Single(Get<List<WaveScriptableObject.GunActionSequence>>(GunArrayController.Instance, "_actionQueue"));
    }

    [Fact]
    public void ProjectilesFlyAlongTheirUpAxisAndReturnToTheirPool()
    {
        Load();
        GunController gun = GunSlot(4).GetChild(1).GetComponent<GunController>();
        // Shoot is called directly, with no wave queued, so only this one bullet exists under slot
        // 4.
        gun.Shoot();
        ProjectileController bullet = GunSlot(4).GetChild(0).GetComponentInChildren<ProjectileController>();
        Vector3 start = bullet.transform.position;
        Vector3 up = bullet.transform.up;

        Engine.Run(1f);
        Vector3 moved = bullet.transform.position - start;
        // After one second the bullet has covered 4 units, all of it along its own up axis.
        Assert.Equal(4f, moved.magnitude, 2);
        Assert.Equal(1f, moved.x / 4f * up.x + moved.y / 4f * up.y, 2);
        // Slot 4 aims the bullet roughly at the arena centre, within a small angular tolerance.
        Assert.InRange(Vector3.Distance(moved.normalized, Vector3.zero - GunSlot(4).position.normalized), 0f, 0.14f);

        // By about 3.1 s the bullet has been disabled and handed back under the pool object.
        Engine.Run(2.1f);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Same(PoolController.Instance.transform, bullet.transform.parent);
    }

    [Fact]
    public void TheJoystickMovesThePlayer()
    {
        PlayerController player = Play(quietGuns: true);
        IxdetroJoystick joystick = Find<IxdetroJoystick>();
        Transform knob = joystick.transform.GetChild(1);

        // A 75-unit push gives an axis of 0.5, so the axis here is offset divided by 150 units;
        // the player then moves at 1 unit per second.
        Touch(ArenaScene.JoystickCentre + new Vector2(75f, 0f));
        Engine.Frame(Frame);
        Assert.Equal(0.5f, joystick.GetXAxis(), 3);
        Assert.Equal(0f, joystick.GetYAxis(), 3);
        Assert.Equal(1f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(ArenaScene.JoystickCentre.x + 75f, knob.position.x, 2);

        // Releasing the touch clears input, stops the player and returns the knob to the centre.
        Touch(null);
        Engine.Frame(Frame);
        Assert.False(joystick.HasInput());
        Assert.Equal(0f, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(ArenaScene.JoystickCentre.x, knob.position.x, 2);
    }

    [Fact]
    public void JoystickRulesLatchInsideTheRadiusClampToTheRimAndPreferTheMouse()
    {
        Play(quietGuns: true);
        IxdetroJoystick joystick = Find<IxdetroJoystick>();

        // A touch starting 300 units out is outside the joystick, so it never latches.
        Touch(ArenaScene.JoystickCentre + new Vector2(300f, 0f));
        Engine.Frame(Frame);
        Assert.False(joystick.HasInput());

        Touch(ArenaScene.JoystickCentre + new Vector2(0f, -30f));
        Engine.Frame(Frame);
        Assert.Equal(-0.2f, joystick.GetYAxis(), 3);
        // Once latched, a drag to (300, 400), 500 units out, is clamped to the rim: the axes keep
        // the direction as 0.6 and 0.8.
        Touch(ArenaScene.JoystickCentre + new Vector2(300f, 400f));
        Engine.Frame(Frame);
        Assert.Equal(0.6f, joystick.GetXAxis(), 3);
        Assert.Equal(0.8f, joystick.GetYAxis(), 3);
        Assert.Equal(ArenaScene.JoystickRadius, Vector3.Distance(joystick.transform.GetChild(1).position, ArenaScene.JoystickCentre), 2);

        // Mouse input wins over the still-held touch: 30 units left gives an x axis of -0.2.
        Input.mousePosition = ArenaScene.JoystickCentre - new Vector2(30f, 0f);
        Input.SetMouseButton(0, true);
        Engine.Frame(Frame);
        Assert.Equal(-0.2f, joystick.GetXAxis(), 3);
    }

    [Fact]
    public void HitsFromBulletsAndTheSpikeRingCostHealth()
    {
        PlayerController player = Play(quietGuns: true);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Touch(ArenaScene.JoystickCentre + new Vector2(75f, 0f));
        Engine.Frame(Frame);

        GameObject bullet = Spawn(PoolType.BasicBullet, player.transform.position);
        Engine.Frame(Frame);
        // A bullet hit costs 10 health, disables the bullet and halves the joystick speed from 1
        // to 0.5 while stunned.
        Assert.Equal(90f, Health(player));
        Assert.False(bullet.activeSelf);
        Assert.Equal(0.5f, body.velocity.x, 3);
        Assert.Contains(Get<List<AudioSource>>(AudioController.Instance, "_soundEffectsAudioSourceList"), source => source.isPlaying);

        Touch(null);
        Engine.Run(0.1f);
        // At x = 4.75 the player touches the spike ring: 10 more health is lost, the player is
        // pushed inward at -2.5 and the camera shakes.
        player.transform.position = new Vector3(4.75f, 0f, 0f);
        Engine.Frame(Frame);
        Assert.Equal(80f, Health(player));
        Assert.Equal(-2.5f, body.velocity.x, 3);
        Assert.True(Get<bool>(GameController.Instance, "_shakingCamera"));

        Engine.Run(0.6f);
        Assert.Equal(-0.096f, player.transform.GetChild(0).localPosition.y, 3);
        // The background colour is expected 80% of the way from the first hex colour to the
        // second, and the child sprite sits at y = -0.096.
        AssertColor(Color.Lerp("#940000FF".HexToColor(), "#2A0000FF".HexToColor(), 0.8f), Find<SpriteRenderer>().color);
    }

    [Fact]
    public void HitsDuringAStunAreIgnoredAndLasersStay()
    {
        PlayerController player = Play(quietGuns: true);
        // A laser costs 15 health and stays active after the hit, unlike a bullet.
        GameObject laser = Spawn(PoolType.Laser, player.transform.position - new Vector3(0f, 1f, 0f));
        Engine.Frame(Frame);
        Assert.Equal(85f, Health(player));
        Assert.True(laser.activeSelf);

        // A bullet touching the player during the stun that follows the laser hit costs nothing
        // and stays active.
        GameObject bullet = Spawn(PoolType.BasicBullet, player.transform.position);
        Engine.Frame(Frame);
        Assert.Equal(85f, Health(player));
        Assert.True(bullet.activeSelf);

        // Moving the bullet away and back after 0.1 s gives a fresh contact once the stun is over,
        // so it costs 10.
        bullet.transform.position = new Vector3(3f, 0f, 0f);
        Engine.Run(0.1f);
        bullet.transform.position = player.transform.position;
        Engine.Frame(Frame);
        Assert.Equal(75f, Health(player));
    }

    [Fact]
    public void CoinsAppearAfterEachWaveStartsAndAreCollected()
    {
        Play(quietGuns: true);
        // For the first 3.9 s every coin keeps a scale of zero, hidden.
        Engine.Run(3.9f);
        Assert.All(Object.FindObjectsOfType<Coin>(), coin => Assert.Equal(0f, coin.transform.localScale.x));

        // Frames run until the player picks up a coin, capped at 250 so the case cannot loop
        // forever.
        for (int i = 0; i < 250 && Saved.Coin == 0; i++)
        {
            Engine.Frame(Frame);
        }

        Assert.InRange(Saved.Coin, 1, 2);
        Assert.Equal(Saved.Coin.ToString(), Find<UIViewCoin>().GetComponent<TMPro.TextMeshProUGUI>().text);
        // Collecting a coin writes the save file at once, so the new total is already on disk.
        Assert.Contains("\"Coin\":" + Saved.Coin, File.ReadAllText(Path.Combine(Application.persistentDataPath, "SaveGameData.json")));
        CoinPopup popup = Find<CoinPopup>();
        // The popup sits under the coin that was picked up, matched by position.
        Coin collected = Object.FindObjectsOfType<Coin>().Single(coin => coin.transform.position.ToString() == popup.transform.parent.position.ToString());
        Assert.False(collected.GetComponent<CircleCollider2D>().enabled);
        Engine.Run(0.6f);
        // About 0.6 s after pickup the popup has risen and is fading; by 1.3 s its parent is
        // inactive.
        Assert.InRange(popup.transform.localPosition.y, 0.5f, 1f);
        Assert.InRange(popup.GetComponent<TMPro.TextMeshPro>().color.a, 0.01f, 0.99f);
        Assert.Equal(0f, collected.transform.localScale.x);
        Engine.Run(0.7f);
        Assert.False(popup.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void TheScoreIsTheTimeSurvived()
    {
        Play(quietGuns: true);
        Engine.Run(2.5f);
        // Score tracks seconds survived, within a frame or so, and is shown as NumberToTimer
        // formats it.
        Assert.InRange(Saved.Score, 2.45f, 2.55f);
        string shown = Find<UIViewScore>().GetComponent<TMPro.TextMeshProUGUI>().text;
        Assert.Equal(GameController.Instance.NumberToTimer(Saved.Score), shown);

        // Overwriting the score by hand is not undone by the next second of play, and the shown
        // text keeps its old value.
        Saved.Score = 10f;
        Engine.Run(1f);
        Assert.Equal(10f, Saved.Score);
        Assert.Equal(shown, Find<UIViewScore>().GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void LosingShowsTheContinueScreenThenContinueOrEnd()
    {
        PlayerController player = Play(quietGuns: true);
        UIController ui = Find<UIController>();
        Engine.Run(1f);
        // Health is set straight to zero so the loss happens on the next frame without any hits.
        ArenaScene.Set(player, "_currentHealth", 0f);
        Engine.Frame(Frame);
        Assert.Equal(UIController.UIType.GameContinue, ui.ActiveUI);
        Assert.Equal(0f, Time.timeScale);
        float score = Saved.Score;

        // Continuing spawns a new player at full health that keeps the score reached so far, and
        // refills the wave queue.
        ui.ContinueGame();
        player = Find<PlayerController>();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(100f, Health(player));
        Assert.Equal(score, Get<float>(player, "_scoreAccumulated"));
        Assert.NotEmpty(Get<List<WaveScriptableObject.GunActionSequence>>(GunArrayController.Instance, "_actionQueue"));

        // Health below zero also counts as a loss; going to the main menu then ends the run and
        // removes the player.
        ArenaScene.Set(player, "_currentHealth", -5f);
        Engine.Frame(Frame);
        ui.UIMainMenu();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, GameController.Instance.GameOverCounter);
        // The end of a run moves the fairness modifier above zero.
        Assert.True(Saved.AlphaModifier > 0f);
        Assert.Null(Find<PlayerController>());
        Assert.Equal(UIController.UIType.MainMenu, ui.ActiveUI);
    }

    [Fact]
    public void TheNextWaveIsDrawnByScore()
    {
        Load();
        List<WaveScriptableObject> waves = Get<List<WaveScriptableObject>>(Find<WorldController>(), "_waveList");
        Assert.Equal(10, waves.Count);

        Saved.Score = 15f;
        HashSet<int> drawn = Draw(waves, 300);
        // At a score of 15 only waves 0, 1, 3 and 6 can be drawn; 300 draws make it very likely
        // every eligible wave turns up.
        Assert.Equal(new[] { 0, 1, 3, 6 }, drawn.OrderBy(i => i));
    }

    [Fact]
    public void WaveBandsNeverDrawAZeroWeight()
    {
        Load();
        List<WaveScriptableObject> waves = Get<List<WaveScriptableObject>>(Find<WorldController>(), "_waveList");

        Saved.Score = 70f;
        // At 70 waves 0 to 6 are eligible, at 120 all ten are, and at 121 waves 3 and 4 drop out,
        // so band edges are inclusive at 120.
        Assert.Equal(Enumerable.Range(0, 7), Draw(waves, 600).OrderBy(i => i));
        Saved.Score = 120f;
        Assert.Equal(Enumerable.Range(0, 10), Draw(waves, 2000).OrderBy(i => i));
        Saved.Score = 121f;
        Assert.Equal(new[] { 0, 1, 2, 5, 6, 7, 8, 9 }, Draw(waves, 1000).OrderBy(i => i));
    }

    /// <summary>
    /// Collects the indices of the waves GetNextWave returns over many calls; a wave outside the
    /// list would add -1.
    /// </summary>
    private static HashSet<int> Draw(List<WaveScriptableObject> waves, int times)
    {
        return Enumerable.Range(0, times).Select(_ => waves.IndexOf(Find<WorldController>().GetNextWave())).ToHashSet();
    }
}
