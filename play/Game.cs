// The start: does Unity's part for the game's scripts. It reads one command a line, runs the frames and
// prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public static class Game
{
    public static bool Over { get; private set; }

    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>
    {
        ["Start"] = () => UnityEngine.Object.FindObjectsOfType<StartGame>().FirstOrDefault()?.LoadLevel(),
        ["Quit"] = () => UnityEngine.Object.FindObjectsOfType<QuitGame>().FirstOrDefault()?.StopGame(),
        ["Resume"] = () => UnityEngine.Object.FindObjectsOfType<Pause>().FirstOrDefault()?.ResumeGame(),
        ["Menu"] = () => UnityEngine.Object.FindObjectsOfType<MainMenu>().FirstOrDefault()?.ReturnToMenu(),
    };

    static Game() => Application.quitting += () => Over = true;

    public static void Main()
    {
        Begin();
        string line;
        while (!Over && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line, Console.Out);
            }
            catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentException or KeyNotFoundException)
            {
                Console.WriteLine($"bad command: {line}");
            }
        }
    }

    /// <summary>Starts in the main menu.</summary>
    public static void Begin()
    {
        Scenes.Register();
        Over = false;
        Time.timeScale = 1;
        Engine.Load("MainMenu");
    }

    public static void Run(string line, TextWriter output)
    {
        string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
            case "wait": Wait(F(1)); break;
            case "move":
                Input.Hold(F(1), F(2));
                Wait(F(3));
                Input.Hold(0, 0);
                break;
            case "mouse": Input.mousePosition = new Vector3(F(1), F(2)); break;
            case "click":
                Input.Click();
                Engine.Frame();
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(w[1]));
                Engine.Frame();
                break;
            case "button":
                buttons[w[1]]();
                Engine.Frame();
                break;
            case "slider":
                foreach (VolumeControl control in UnityEngine.Object.FindObjectsOfType<VolumeControl>()) control.volumeSlider.value = F(1);
                break;
            case "look": output.Write(Look()); break;
            default: output.WriteLine($"unknown command: {line}"); break;
        }
    }

    static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f) && !Over; i++) Engine.Frame();
    }

    /// <summary>The scene, the time, and a line for each active object with what its components show.</summary>
    public static string Look()
    {
        var screen = new StringBuilder($"{SceneManager.current}  time {Time.time:0.00}  timeScale {Time.timeScale}\n");
        foreach (GameObject g in Engine.Active())
        {
            IEnumerable<string> shown = g.GetComponents<Component>().Select(Show).Where(s => s != null);
            screen.AppendLine($"{g.name} [{g.tag}] {g.transform.position}  {string.Join("; ", shown)}");
        }
        return screen.ToString();
    }

    static string Show(Component c) => c switch
    {
        PlayerStats s => $"health {PlayerStats.health} EXE {PlayerStats.exe} PNG {PlayerStats.png} MP3 {PlayerStats.mp3} bombs {s.bombs}",
        PlayerMovement m => $"hasKey {m.hasKey} needKey {m.needKey}",
        Enemy e => $"health {e.health}" + (e.isStunned ? " stunned" : ""),
        FolderClass f => $"folder {f.dir}" + (f.locked ? " locked" : ""),
        BossFolder b => $"lock1 {b.lock1} lock2 {b.lock2}",
        SpriteRenderer r => $"sprite {r.sprite?.name} {(r.enabled ? "shown" : "hidden")} {r.color}",
        Image i => $"image {(i.enabled ? "shown" : "hidden")}",
        Slider s => $"slider {s.value:0.##}",
        TextMeshProUGUI t => $"text \"{t.text}\"",
        AudioSource a => $"audio {a.clip?.name} volume {a.volume:0.##} {(a.isPlaying ? "playing" : "stopped")}",
        _ => null,
    };
}
