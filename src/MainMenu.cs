/*
 * Handles the main menu buttons. One-player goes to skin selection first, and two-player starts a
 * match straight away. The others open settings, start the no-ads purchase, open store or social
 * pages, or only record the click. Each handler plays the click sound, and most report to
 * analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public void BtnOnePlayer()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<GUIManager>.Instance.ShowChoosePlayer();
    }

    public void BtnTwoPlayer()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<GameManager>.Instance.ChangeGameState(GameState.GamePlay, GameMode.TwoPlayer);
        Singleton<FAManager>.Instance.OnStartMatch(GameMode.TwoPlayer);
    }

    /// <summary>
    /// Only plays the sound and logs the click; nothing is shared here.
    /// </summary>
    public void BtnShare()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<FAManager>.Instance.OnClickButton("BtnShare");
    }

    public void BtnSetting()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<GUIManager>.Instance.ShowSetting(true);
        Singleton<FAManager>.Instance.OnClickButton("BtnSetting");
        // Opening settings also requests an interstitial, using showInterstitial rather than the
        // counted variant the pause button calls.
        Plugin.AdmobController.instance.showInterstitial();

    }

    public void BtnNoAds()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);
        Singleton<IAPManager>.Instance.BuyProductID(GameConfig.PRODUCT_ID_NO_ADS);
    }

    public void BtnRate()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        // The market: scheme opens the Android store page for the configured package id.
        Application.OpenURL("market://details?id=" + GameConfig.PRODUCT_ID_ANDROID);
        Singleton<FAManager>.Instance.OnClickButton("BtnRate");
    }

    public void BtnMoreGames()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        // Searches the store for the configured developer's listings.
        Application.OpenURL("market://search?q=pub:" + GameConfig.ANDROID_DEVELOPER);
        Singleton<FAManager>.Instance.OnClickButton("BtnMoreGames");
    }

    public void OpenFacebookLink()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        Application.OpenURL("fb://page/000000000000000");
        Singleton<FAManager>.Instance.OnClickButton("OpenFacebookLink");
    }

    public void OpenTwitterLink()
    {
        SoundManager.Instance.PlaySfx(SoundType.Click);

        Application.OpenURL("https://twitter.com/fenmenex");

        Singleton<FAManager>.Instance.OnClickButton("OpenTwitterLink");
    }
}
