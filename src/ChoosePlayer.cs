/*
 * Runs the one-player skin selection screen. It shows a preview character and steps the skin
 * manager's currentSkin through ids 0 to 2. If the profile has that skin unlocked, the play button
 * shows; otherwise the watch-video and locked buttons show. A completed rewarded video unlocks the
 * current skin, and the play button then starts a one-player match.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChoosePlayer : MonoBehaviour
{
    public Character character;

    public GameObject btnPlay;
    public GameObject btnWatchVideo;
    public GameObject btnLocked;

    public void OnVisible()
    {
        character.gameObject.SetActive(true);
        SelectSkin(Singleton<SkinManager>.Instance.currentSkin);

        // A plain assignment replaces any earlier handler, so the reward callback reaches this
        // screen while it is shown.
        UnityAdsManager.onWatchVideoCompleted = OnWatchVideoCompleted;
    }

    public void OnInvisible()
    {
        character.gameObject.SetActive(false);
    }

    public void BtnBack()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();

        Singleton<GUIManager>.Instance.ShowMainMenu();
    }

    public void BtnPlay()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        OnInvisible();

        Singleton<GameManager>.Instance.ChangeGameState(GameState.GamePlay, GameMode.OnePlayer);

        Singleton<FAManager>.Instance.OnStartMatch(GameMode.OnePlayer);
    }

    public void BtnWatchVideoAds()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        UnityAdsManager.Instance.ShowRewardedVideo(VideoLocation.UnlockPlayer);

        // This button only requests the video. Unlocking happens in OnWatchVideoCompleted.
        Singleton<FAManager>.Instance.WatchVideoAds(Singleton<SkinManager>.Instance.currentSkin);
    }

    public void BtnPrev()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        // Prev and Next stop at 0 and 2. For example, Next on skin 2 plays the click sound but
        // changes nothing.
        if (Singleton<SkinManager>.Instance.currentSkin > 0)
        {
            Singleton<SkinManager>.Instance.currentSkin--;
            SelectSkin(Singleton<SkinManager>.Instance.currentSkin);
        }
    }
    public void BtnNext()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        if (Singleton<SkinManager>.Instance.currentSkin < 2)
        {
            Singleton<SkinManager>.Instance.currentSkin++;
            SelectSkin(Singleton<SkinManager>.Instance.currentSkin);
        }
    }

    public void SelectSkin(int id)
    {
        // Ids outside 0..2 are ignored, and the preview and buttons stay as they were.
        if (id < 0 || id > 2)
            return;

        character.SetSkin(id);

        if (Singleton<Profile>.Instance.IsUnlockSkin(id))
        {
            btnPlay.SetActive(true);
            btnWatchVideo.SetActive(false);
            btnLocked.SetActive(false);
        }
        else
        {
            btnPlay.SetActive(false);
            btnWatchVideo.SetActive(true);
            btnLocked.SetActive(true);
        }
    }

    public void OnWatchVideoCompleted(bool result)
    {
        if (!result)
            return;

        // Unlocks whichever skin is current when the callback arrives, not necessarily the one
        // shown when the video was requested.
        Singleton<Profile>.Instance.UnlockSkin(Singleton<SkinManager>.Instance.currentSkin);

        btnPlay.SetActive(true);
        btnWatchVideo.SetActive(false);
        btnLocked.SetActive(false);
    }
}
