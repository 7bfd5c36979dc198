using UnityEngine;

/// <summary>
/// The saved player profile, kept in PlayerPrefs. Skin 0 is always unlocked; other skins stay
/// unlocked once unlocked, and are saved at once.
/// </summary>
public class Profile : Singleton<Profile>
{
    public bool MusicOn = true;
    public bool SoundOn = true;
    public bool RemoveAds = false;

    public void Load()
    {
        MusicOn = PlayerPrefs.GetInt("MusicOn", 1) == 1;
        SoundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
        RemoveAds = PlayerPrefs.GetInt("RemoveAds", 0) == 1;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("MusicOn", MusicOn ? 1 : 0);
        PlayerPrefs.SetInt("SoundOn", SoundOn ? 1 : 0);
        PlayerPrefs.SetInt("RemoveAds", RemoveAds ? 1 : 0);
        PlayerPrefs.Save();
    }

    public bool IsUnlockSkin(int id)
    {
        return id == 0 || PlayerPrefs.GetInt("Skin" + id, 0) == 1;
    }

    public void UnlockSkin(int id)
    {
        PlayerPrefs.SetInt("Skin" + id, 1);
        PlayerPrefs.Save();
    }
}
