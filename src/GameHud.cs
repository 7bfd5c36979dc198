/*
 * In-match HUD. It forwards presses and releases of the left and right buttons to the game manager
 * as a jump and a leg reset for each team, ignoring them outside GamePlay. It also handles pause,
 * the tap-to-start prompt and the score text animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class GameHud : MonoBehaviour
{
    public enum TextAnimation
    {
        GreenScore,YellowScore
    }
    
    public GameObject btnLeft;
    public GameObject btnRight;
    public GameObject tapToStart;
    public Text       txtLeftScore;
    public Text       txtRightScore;
    
    [Header ( "Text Animation")]
    public RectTransform textAnim;
    public Transform greenscore;
    public Transform yellowscore;
    /// <summary>
    /// One-player mode shows only the right button, so only the Right team takes touch input.
    /// </summary>
    public void SetButtonVisivle(GameMode mode = GameMode.OnePlayer)
    {
        if (mode == GameMode.OnePlayer)
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(true);
        }
        else
        {
            btnLeft.SetActive(true);
            btnRight.SetActive(true);
        }
    }

    public void ShowTapToStart()
    {
        tapToStart.SetActive(true);
    }

    public void BtnLeftDown()
    {
        // Input outside GamePlay is dropped before the jump sound plays.
        if (Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)  
            return;

        SoundManager.Instance.PlaySfx(SoundType.Jump);
        Singleton<GameManager>.Instance.LeftTeamJump();
    }

    public void BtnLeftUp()
    {
        if (Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)  
            return;
        Singleton<GameManager>.Instance.LeftTeamResetLeg();
    }

    public void BtnRightDown()
    {
        if (Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)  
            return;

        SoundManager.Instance.PlaySfx(SoundType.Jump);
        Singleton<GameManager>.Instance.RightTeamJump();
    }

    public void BtnRightUp()
    {      
        if (Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)  
            return;
        Singleton<GameManager>.Instance.RightTeamResetLeg();
    }

    public void BtnPause()
    {
        if (Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)
            return;
        
        
        Singleton<FAManager>.Instance.OnClickButton("BtnPause");
        SoundManager.Instance.PlaySfx(SoundType.Click);

        // After switching to the pause state, the HUD also asks the ad plugin for its counted
        // interstitial.
        Singleton<GameManager>.Instance.ChangeGameState(GameState.Pause, GameMode.OnePlayer);
        Plugin.AdmobController.instance.showInterstitialWithCount();

    }
    
    
    public void OnTextVisible(TextAnimation type = TextAnimation.GreenScore)
    {
        if(type == TextAnimation.GreenScore)
        {
            greenscore.gameObject.SetActive (true);
            yellowscore.gameObject.SetActive(false);
        }
        else
        {
            greenscore.gameObject.SetActive(false);
            yellowscore.gameObject.SetActive(true);
        }
        // The label moves to local y 50 in 0.1 s, then holds there for 0.2 s because the second
        // tween has the same target. It then flies up to 600 in 0.1 s. Nothing moves it back, so
        // the next call starts from wherever it ended.
        Sequence seq = DOTween.Sequence();
        seq.Append(textAnim.DOLocalMoveY(50f, 0.1f));
        seq.Append(textAnim.DOLocalMoveY(50f, 0.2f));
        seq.Append(textAnim.DOLocalMoveY(600f, 0.1f));
        
    }

    /// <summary>
    /// Hides the prompt and has the game manager enable both players.
    /// </summary>
    public void OnTapToStartClick()
    {
        tapToStart.SetActive(false);
        Singleton<GameManager>.Instance.EnableTwoPlayers();
    }
}
