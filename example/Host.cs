using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part: loads a scene, runs its frames and turns the player's commands into clicks,
/// enemy shots, kills, shots fired and time going by.
/// </summary>
public static class Host
{
    public const int FramesPerCommand = 3;
    public const string Commands = "Commands: click BUTTON (a button on the screen), hit, kill, fire N, wait SECONDS";

    public static void Start(string level)
    {
        Scenes.Register();
        Engine.Load(Engine.Index(level));
        Frames(FramesPerCommand);
    }

    public static void Frames(int count)
    {
        for (var i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>Carries out one command and runs a few frames; a command that can't be done now
    /// prints the commands and changes nothing.</summary>
    public static bool Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || !Act(words[0], words.ElementAtOrDefault(1)))
        {
            Console.WriteLine(Commands);
            return false;
        }
        Frames(FramesPerCommand);
        return true;
    }

    static bool Act(string command, string argument)
    {
        var player = GameObject.FindWithTag("Player");
        switch (command)
        {
            case "click" when Engine.Drawn.FirstOrDefault(d => d.Kind == "Button" && d.Label == argument) is { } button:
                Engine.Click(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2);
                return true;
            case "hit" when player != null:
                player.GetComponent<PlayerGUI>().HealthControl();
                return true;
            case "kill" when GameObject.FindWithTag("Enemy") is { } enemy:
                UnityEngine.Object.Destroy(enemy);
                return true;
            case "fire" when player != null && int.TryParse(argument, out var shots):
                player.GetComponent<DemoFppCharaCS>().BulletsFired += shots;
                return true;
            case "wait" when float.TryParse(argument, out var seconds):
                Frames((int)(seconds / Engine.FrameTime));
                return true;
            default:
                return false;
        }
    }

    /// <summary>The scene, the time scale, the saved Level, and what the last frame drew.</summary>
    public static string Show()
    {
        var screen = new StringBuilder($"== {Application.loadedLevelName}, time scale {Time.timeScale}, saved Level {PlayerPrefs.GetInt("Level")}\n");
        foreach (var drawn in Engine.Drawn)
            screen.Append($"   {drawn.Kind} {drawn.Label} {drawn.Rect}{(drawn.Alpha < 1 ? " alpha " + drawn.Alpha : "")}\n");
        return screen.ToString();
    }
}
