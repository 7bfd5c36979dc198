using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, then reads commands from standard input, one a line, and
/// turns them into taps, keys and physics contacts as Unity would, running one frame after each.
/// </summary>
public static class Program
{
    /// <summary>Handlers refused while their own button is off.</summary>
    static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        ["ChoosePlayer.BtnPlay"] = "btnPlay",
        ["ChoosePlayer.BtnWatchVideoAds"] = "btnWatchVideo",
        ["GameHud.BtnLeftDown"] = "btnLeft",
        ["GameHud.BtnLeftUp"] = "btnLeft",
        ["GameHud.BtnRightDown"] = "btnRight",
        ["GameHud.BtnRightUp"] = "btnRight",
        ["GameHud.OnTapToStartClick"] = "tapToStart"
    };

    public static void Main()
    {
        Application.productName = "Leggy Soccer";
        Scene.Build();
        Engine.Frame();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            Engine.Frame();
        }
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "tap":
                Tap(w[1], w.Length > 2 ? w[2] : null);
                break;
            case "toggle":
                var setting = GUIManager.Instance.setting;
                var toggle = w[1] == "Music" ? setting.ToggleMusic : w[1] == "Sound" ? setting.ToggleSound : throw new ArgumentException("no toggle " + w[1]);
                if (toggle.gameObject.activeInHierarchy)
                    toggle.isOn = !toggle.isOn;
                else
                    Console.WriteLine("not on screen");
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(w[1]), w[2] == "down");
                break;
            case "hit":
                Engine.Hit(Find(w[1]), Find(w[2]));
                break;
            case "part":
                Engine.Part(Find(w[1]), Find(w[2]));
                break;
            case "enter":
                Engine.Enter(Find(w[1]), Find(w[2]));
                break;
            case "move":
                Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]));
                break;
            case "wait":
                Engine.Run(Number(w[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + w[0]);
                break;
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static GameObject Find(string path) => GameObject.Find(path) ?? throw new ArgumentException("no object " + path);

    static void Tap(string handler, string value)
    {
        var name = handler.Split('.');
        var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).FirstOrDefault(s => s.GetType().Name == name[0])
            ?? throw new ArgumentException("no script " + name[0]);
        var method = script.GetType().GetMethod(name.Last()) ?? throw new ArgumentException("no handler " + handler);
        var button = buttons.TryGetValue(handler, out var field) ? (GameObject)script.GetType().GetField(field).GetValue(script) : script.gameObject;
        if (!script.gameObject.activeInHierarchy || !button.activeInHierarchy)
        {
            Console.WriteLine("not on screen");
            return;
        }
        var args = method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static string On(params Component[] parts) =>
        string.Join(" ", parts.Where(p => p.gameObject.activeInHierarchy).Select(p => p.gameObject.name));

    static string Y(Component panel) => panel.gameObject.name + " y " + panel.gameObject.transform.localPosition.y;

    static void Show()
    {
        var game = GameManager.Instance;
        var gui = GUIManager.Instance;
        var hud = gui.gamehud;
        Console.WriteLine($"state {game.gamestate}, mode {game.gamemode}, score {game.scoreLeftTeam}-{game.scoreRightTeam}, time scale {Time.timeScale}");
        Console.WriteLine("panels: " + On(gui.mainmenu, gui.gamehud, gui.choosePlayer, gui.setting, gui.pause, gui.gameover));
        Console.WriteLine($"sliding: {Y(gui.setting)}, {Y(gui.pause)}, {Y(gui.gameover)} ({On(gui.gameover.leftWin, gui.gameover.rightWin)}), banner y {hud.textAnim.localPosition.y} ({On(hud.greenscore, hud.yellowscore)})");
        Console.WriteLine($"hud: {On(hud.btnLeft.transform, hud.btnRight.transform, hud.tapToStart.transform)}");
        var choose = gui.choosePlayer;
        Console.WriteLine($"skins: skin {SkinManager.Instance.currentSkin}, {On(choose.btnPlay.transform, choose.btnWatchVideo.transform, choose.btnLocked.transform)}");
        foreach (var p in new[] { game.playerL, game.playerR })
            Console.WriteLine($"{p.name}: AI {p.isAI}, grounded {p.grounded}, dead {p.isDead}, body {p.body.sprite?.name}, legs {p.hingeJointLeg1.jointAngle:0}/{p.hingeJointLeg2.jointAngle:0} speeds {p.hingeJointLeg1.motor.motorSpeed}/{p.hingeJointLeg2.motor.motorSpeed}, velocity {p.thisRigidbody.velocity}");
        Console.WriteLine($"couple {(game.couple.activeSelf ? "on" : "off")} at {(Vector2)game.couple.transform.position} kinematic {game.couple.GetComponent<Rigidbody2D>().isKinematic}, "
            + $"ball at {(Vector2)game.ball.transform.position} kinematic {game.ball.GetComponent<Rigidbody2D>().isKinematic}");
        var music = SoundManager.Instance.musicSource;
        Console.WriteLine($"map {game.currentMap?.name}, background {game.background.sprite.name} scale {(Vector2)game.background.transform.localScale}, camera size {Camera.main.orthographicSize}, "
            + $"music {music.clip?.name} {(music.isPlaying ? "playing" : "stopped")}");
    }
}
