using System.IO;
using System.Linq;
using IAPGame;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsTheMainMenuWithMusicBannerAndFittedView()
    {
        Assert.True(Gui.mainmenu.gameObject.activeSelf);
        Assert.All(new Component[] { Gui.gamehud, Gui.setting, Gui.pause, Gui.choosePlayer }, p => Assert.False(p.gameObject.activeSelf));
        // The game over panel starts off screen at y 700 rather than inactive.
        Assert.Equal(700, Y(Gui.gameover));
        Assert.True(SoundManager.Instance.musicSource.isPlaying);
        Assert.Contains("[ads] banner", Printed());
        Assert.Equal(4.5f, Camera.main.orthographicSize, 3);
        Assert.Equal(new[] { 4f, 3f }, new[] { Game.background.transform.localScale.x, Game.background.transform.localScale.y });
    }

    [Fact]
    public void MusicAndSoundSwitchedOffStayOffAfterRestart()
    {
        var toggles = Gui.setting.GetComponent<ToggleMusic>();
        // The handlers are called directly, as the setting panel's toggles would call them.
        toggles.OnMusicChanged(false);
        toggles.OnSoundChanged(false);
        Assert.False(SoundManager.Instance.musicSource.isPlaying);

        Restart();
        Gui.mainmenu.BtnOnePlayer();
        Assert.False(Profile.Instance.MusicOn || Profile.Instance.SoundOn);
        Assert.False(SoundManager.Instance.musicSource.isPlaying);
        // Restart empties the buffer, so no clip played during startup or on the button.
        Assert.DoesNotContain("[audio]", Printed());
    }

    [Fact]
    public void SettingsOpenWithAnInterstitialFollowTheProfileAndSlideAway()
    {
        // Set before opening, so the toggles are shown to follow the profile when the panel opens.
        Profile.Instance.SoundOn = false;
        Gui.mainmenu.BtnSetting();
        Wait(0.3f);
        Assert.Equal(0, Y(Gui.setting));
        Assert.False(Gui.setting.ToggleSound.isOn);
        Assert.True(Gui.setting.ToggleMusic.isOn);
        Assert.Contains("[ads] interstitial", Printed());

        Gui.setting.ToggleMusic.isOn = false;
        Assert.False(SoundManager.Instance.musicSource.isPlaying);
        Assert.Contains("[audio] music stopped", Printed());

        Gui.setting.Close();
        Wait(0.3f);
        // On closing, the panel slides to y 750 and is then deactivated.
        Assert.Equal(750, Y(Gui.setting));
        Assert.False(Gui.setting.gameObject.activeSelf);
    }

    [Fact]
    public void SkinScreenStepsWithinItsSkinsAndShowsTheLock()
    {
        Gui.mainmenu.BtnOnePlayer();
        var choose = Gui.choosePlayer;
        Assert.Equal("R0 body", choose.character.body.sprite.name);
        // Prev on the first skin stays at 0 rather than wrapping.
        choose.BtnPrev();
        Assert.Equal(0, SkinManager.Instance.currentSkin);
        choose.BtnNext();
        Assert.False(choose.btnPlay.activeSelf);
        // Skin 1 is locked, so Play is hidden and the video and lock buttons show.
        Assert.True(choose.btnWatchVideo.activeSelf && choose.btnLocked.activeSelf);
        choose.BtnNext();
        choose.BtnNext();
        // From skin 1 two more steps end on skin 2, so stepping stops at the last skin instead of
        // going past or wrapping.
        Assert.Equal(2, SkinManager.Instance.currentSkin);
        Assert.Equal("R2 body", choose.character.body.sprite.name);

        choose.BtnBack();
        Assert.True(Gui.mainmenu.gameObject.activeSelf);
        Assert.False(choose.gameObject.activeSelf);
        Gui.mainmenu.BtnOnePlayer();
        // On reopening, the locked skin 2 stays selected, so Play is still hidden.
        Assert.False(choose.btnPlay.activeSelf);
    }

    [Fact]
    public void OnlyAFinishedVideoUnlocksTheSkin()
    {
        Gui.mainmenu.BtnOnePlayer();
        var choose = Gui.choosePlayer;
        choose.BtnNext();
        Advertisement.viewResult = ShowResult.Skipped;
        // A skipped video leaves the skin locked.
        choose.BtnWatchVideoAds();
        Assert.False(Profile.Instance.IsUnlockSkin(1));
        Assert.False(choose.btnPlay.activeSelf);

        Advertisement.viewResult = ShowResult.Finished;
        choose.BtnWatchVideoAds();
        Assert.True(choose.btnPlay.activeSelf);
        Restart();
        // The unlock survives a restart. Skin 0 is open from the start and skin 2 stays locked.
        Assert.True(Profile.Instance.IsUnlockSkin(1));
        Assert.True(Profile.Instance.IsUnlockSkin(0));
        Assert.False(Profile.Instance.IsUnlockSkin(2));

        Engine.Clear();
        // Clearing the engine drops the ads manager singleton.
        Assert.Null(UnityAdsManager.Instance);
    }

    [Fact]
    public void RestoreFindsOnlyAPaidProduct()
    {
        // Nothing is paid yet, so the restore fails and RemoveAds stays off.
        Gui.setting.BtnRestore();
        Assert.Contains("[dialog] Notice ! Restore purchases failed!", Printed());
        Assert.False(Profile.Instance.RemoveAds);

        IAPController.paid.Add(GameConfig.PRODUCT_ID_NO_ADS);
        Gui.setting.BtnRestore();
        Assert.Contains("[dialog] Notice ! Restore purchases successful!", Printed());
        Assert.True(Profile.Instance.RemoveAds);
    }

    [Fact]
    public void NoAdsIsBoughtOnlyWhenPaidAndKeptAfterRestart()
    {
        Gui.mainmenu.BtnNoAds();
        Assert.Contains("[dialog] Notice ! Purchase failed!", Printed());
        Assert.False(Profile.Instance.RemoveAds);

        IAPController.paid.Add(GameConfig.PRODUCT_ID_NO_ADS);
        Gui.mainmenu.BtnNoAds();
        Assert.Contains("[ads] banner hidden", Printed());
        Restart();
        Gui.mainmenu.BtnSetting();
        // Restart empties the buffer first, so after the purchase neither the startup banner nor
        // the settings interstitial is shown.
        Assert.DoesNotContain("[ads]", Printed());
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Gui.mainmenu.BtnRate();
        Gui.mainmenu.BtnMoreGames();
        Gui.mainmenu.OpenFacebookLink();
        Gui.mainmenu.OpenTwitterLink();
        // Substring(6) drops the "[url] " prefix, and Trim removes any carriage return left by the
        // split on \n.
        var urls = Printed().Split('\n').Where(l => l.StartsWith("[url]"));
        Assert.Equal(new[] { "market://details?id=com.example.yourgame", "market://search?q=pub:Sample Studio", "fb://page/000000000000000", "https://twitter.com/fenmenex" },
            urls.Select(l => l.Substring(6).Trim()));
    }

    [Fact]
    public void ShareSendsTheScreenshotWithTheAppsNameAndUrl()
    {
        // GameTest set persistentDataPath explicitly, so renaming the product does not move the
        // data folder where image.png is written.
        Application.productName = "Test Game";
        Gui.mainmenu.GetComponent<SocialNetwork>().ShareImage();
        Wait(1);
        var image = Path.Combine(Application.persistentDataPath, "image.png");
        Assert.Contains("[share] Test Game https://play.google.com/store/apps/details?id=com.example.yourgame " + image + " 67 bytes", Printed());
    }

    [Fact]
    public void FeedbackMailIsEscapedOnceEachTime()
    {
        var email = Gui.mainmenu.GetComponent<Email>();
        email.SendEmail();
        // Sent twice to show that the subject and body are escaped afresh each time. Escaping the
        // escaped text again would turn %5B into %255B.
        email.SendEmail();
        var mails = Printed().Split('\n').Where(l => l.StartsWith("[url] mailto:")).ToArray();
        Assert.Equal(2, mails.Length);
        Assert.All(mails, m => Assert.Equal("[url] mailto:feedback@studio.example?subject=%5BFunnySoccer%5D%20Feedback&body=Request%20some%20features%3A%20%0A", m.Trim()));
    }

    [Fact]
    public void ClearDataForgetsSettingsAndSkins()
    {
        Gui.setting.GetComponent<ToggleMusic>().OnMusicChanged(false);
        Profile.Instance.UnlockSkin(2);
        Game.ClearData();
        Restart();
        // ClearData wipes what was stored, so after a restart music is back to its default of on
        // and skin 2 is locked again.
        Assert.True(Profile.Instance.MusicOn);
        Assert.False(Profile.Instance.IsUnlockSkin(2));
    }
}
