/*
 * End-of-match panel. It slides in to local y 0 with the winning team's banner. It slides out to
 * 700 when the player returns to the menu or asks for a rematch.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public RectTransform thisTransform;
    public Image leftWin;
    public Image rightWin;

    public void BtnMainMenu()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        FadeOut();
        // Game objects are hidden before the menu appears.
        Singleton<GameManager>.Instance.SetObjectsVisible(false);
        Singleton<GUIManager>.Instance.ShowMainMenu();
    }

    public void BtnRematch()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        FadeOut();

        Singleton<GameManager>.Instance.Rematch();
    }

    public void FadeIn(Team teamWin)
    {
        if (teamWin == Team.Left)
        {
            leftWin.gameObject.SetActive(true);
            rightWin.gameObject.SetActive(false);
        }
        else
        {
            leftWin.gameObject.SetActive(false);
            rightWin.gameObject.SetActive(true);
        }
        thisTransform.DOLocalMoveY(0f, 0.2f);
        // Resets the time scale to 1, so play and scaled-time tweens run at normal speed.
        Time.timeScale = 1;
    }

    public void FadeOut()
    {
        thisTransform.DOLocalMoveY(700, 0.2f);
    }
}
