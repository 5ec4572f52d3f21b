using System;
using System.IO;
using TMPro;
using UnityEngine;

/// <summary>
/// The start: loads the arena scene and plays it as a player would, printing what the game shows.
/// </summary>
public static class Program
{
    private const float FrameLength = 0.02f;

    private static UIController _uiController;
    private static string _lastShown = "";
    private static float _nextReport;

    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "arena-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);

        ArenaScene.Load();
        Engine.Frame(FrameLength);
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
        Report("scene loaded");

        Console.WriteLine("-- press Play");
        _uiController.UIGame();
        Report("playing");

        Console.WriteLine("-- no finger: stay in the middle, where the coins appear");
        PlayUntil(() => Text<UIViewCoin>() != "0" || HealthShown(UnityEngine.Object.FindObjectOfType<PlayerController>()) <= 40f);

        Console.WriteLine("-- finger held on the joystick, pushed to the right: into the spike ring");
        PushJoystickRight();
        PlayUntil(() => _uiController.ActiveUI != UIController.UIType.Game);
        Report("lost");

        Console.WriteLine("-- time paused on the continue screen");
        Engine.Run(1f, FrameLength);
        Report("one second later");

        Console.WriteLine("-- press Continue");
        _uiController.ContinueGame();
        Report("continued");
        PushJoystickRight();
        PlayUntil(() => _uiController.ActiveUI != UIController.UIType.Game);
        Report("lost again");

        Console.WriteLine("-- decline: back to the menu");
        Input.touches.Clear();
        _uiController.UIMainMenu();
        Engine.Run(1f, FrameLength);
        Report("menu");
        Console.WriteLine($"plays {GameController.Instance.GamePlayCounter}, game overs {GameController.Instance.GameOverCounter}, " +
                          $"saved AlphaModifier {SaveGameController.Instance.SaveGameData.AlphaModifier:0.#####}");

        foreach (string file in new[] { "SaveGameData.json", "DebugLog.txt" })
        {
            string path = Path.Combine(Application.persistentDataPath, file);
            Console.WriteLine("-- " + file);
            Console.WriteLine(File.Exists(path) ? File.ReadAllText(path).TrimEnd() : "(no lines: nothing was logged)");
        }
    }

    /// <summary>
    /// The finger lands on the joystick, then slides past its rim to the right.
    /// </summary>
    private static void PushJoystickRight()
    {
        Input.touches.Clear();
        Input.touches.Add(new Touch { position = ArenaScene.JoystickCentre });
        Engine.Frame(FrameLength);
        Input.touches[0] = new Touch { position = ArenaScene.JoystickCentre + new Vector2(ArenaScene.JoystickRadius * 2f, 0f) };
    }

    private static void PlayUntil(Func<bool> done)
    {
        for (int frame = 0; frame < 60 * 50 && !done(); frame++)
        {
            Engine.Frame(FrameLength);
            if (Time.time >= _nextReport)
            {
                _nextReport = Time.time + 1f;
                Report("");
            }
            else
            {
                Report(null);
            }
        }
    }

    /// <summary>
    /// Prints what the screen shows; with a null label only when the coins or the screen changed.
    /// </summary>
    private static void Report(string label)
    {
        string shown = $"screen {_uiController.ActiveUI}, coins {Text<UIViewCoin>()}";
        if (label == null && shown == _lastShown)
        {
            return;
        }

        _lastShown = shown;
        PlayerController player = UnityEngine.Object.FindObjectOfType<PlayerController>();
        string health = player == null ? "-" : HealthShown(player).ToString("0");
        shown = $"screen {_uiController.ActiveUI}, score {Text<UIViewScore>()}, coins {Text<UIViewCoin>()}, health {health}";
        int projectiles = UnityEngine.Object.FindObjectsOfType<ProjectileController>().Length;
        string position = player == null ? "" : $", player at {(Vector2)player.transform.position}";
        Console.WriteLine($"[{Time.time,6:0.00}s] {label}{(string.IsNullOrEmpty(label) ? "" : ": ")}{shown}, projectiles in flight {projectiles}{position}");
    }

    /// <summary>
    /// Health in percent as the bar shows it: the fill's height between its lowest and highest place, once
    /// its tween has caught up.
    /// </summary>
    private static float HealthShown(PlayerController player)
    {
        return (player.transform.GetChild(0).localPosition.y + 0.48f) / 0.48f * 100f;
    }

    private static string Text<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>().GetComponent<TextMeshProUGUI>().text;
}
