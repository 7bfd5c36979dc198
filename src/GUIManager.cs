/*
 * Holds a reference to every UI panel and switches between them. The main menu, HUD and
 * choose-player views hide the other panels first. Settings and pause are toggled on top. Game
 * over is shown through its panel's own slide-in rather than by activating it.
 */
using DG.Tweening;
using UnityEngine;

public class GUIManager : Singleton<GUIManager>
{
    public delegate void OnEnterMainMenu();

    public static OnEnterMainMenu onEnterMainMenu;

    public MainMenu mainmenu;
    public GameHud gamehud;
    public Setting  setting;
    public Pause    pause;
    public GameOver gameover;
    public ChoosePlayer choosePlayer;

    void Awake()
    {
        // Turns tween recycling off, turns safe mode on and logs only errors.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
    }


    /// <summary>
    /// The game-over panel is not in this list, so it is hidden only by sliding away.
    /// </summary>
    public void HideAll()
    {
        mainmenu.gameObject.SetActive(false);
        gamehud.gameObject.SetActive(false);
        setting.gameObject.SetActive(false);
        pause.gameObject.SetActive(false);
        choosePlayer.gameObject.SetActive(false);
    }

    public void ShowMainMenu()
    {
        HideAll();

        mainmenu.gameObject.SetActive(true);

        // Listeners are notified after the menu is already active.
        if (onEnterMainMenu != null)
            onEnterMainMenu();
    }

    public void ShowGameHud()
    {
        HideAll();

        gamehud.gameObject.SetActive(true);
    }

    public void ShowSetting(bool visible)
    {
        setting.gameObject.SetActive(visible);

        if (visible)
            setting.OnVisible();
    }

    public void ShowPause(bool visible)
    {
        pause.gameObject.SetActive(visible);
        if (visible)
            pause.OnVisible();
    }

    public void ShowGameOver(Team teamWin)
    {
        gameover.FadeIn(teamWin);
    }

    public void ShowChoosePlayer()
    {
        HideAll();

        choosePlayer.gameObject.SetActive(true);

        choosePlayer.OnVisible();
    }

}
