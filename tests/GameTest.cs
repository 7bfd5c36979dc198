using System;
using System.IO;
using IAPGame;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on a scene of its own, with a fresh data folder, and reads what the player
/// would see and hear from the scripts and from what the stand-ins print.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        IAPController.paid.Clear();
        Advertisement.viewResult = ShowResult.Finished;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(output);
        Restart();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>The app starts again on the same data folder.</summary>
    protected void Restart()
    {
        output.GetStringBuilder().Clear();
        Engine.Clear();
        Scene.Build();
        Engine.Frame();
    }

    /// <summary>What has been printed since the last call.</summary>
    protected string Printed()
    {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static GameManager Game => GameManager.Instance;
    protected static GUIManager Gui => GUIManager.Instance;
    protected static GameObject Find(string path) => GameObject.Find(path);

    protected static void Frame() => Engine.Frame();

    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static void StartMatch(GameMode mode)
    {
        if (mode == GameMode.OnePlayer)
        {
            Gui.mainmenu.BtnOnePlayer();
            Gui.choosePlayer.BtnPlay();
        }
        else
            Gui.mainmenu.BtnTwoPlayer();
        Frame();
    }

    protected static void Kickoff()
    {
        Gui.gamehud.OnTapToStartClick();
        Frame();
    }

    protected static float Y(Component panel) => panel.gameObject.transform.localPosition.y;
}
