/*
 * Toggle handlers that store the music and sound flags in the profile and save right away. The
 * music handler also starts the music track or stops it. The sound handler only records the flag.
 */
using UnityEngine;

public class ToggleMusic : MonoBehaviour
{
    public void OnMusicChanged(bool value)
    {
        Debug.Log("OnMusicChanged " + value);
        Singleton<Profile>.Instance.MusicOn = value;
        Singleton<Profile>.Instance.Save();
        if (value)
        {
            SoundManager.Instance.PlayMusic(SoundType.Music, true);
        }
        else
        {
            SoundManager.Instance.StopMusic();
        }
    }

    public void OnSoundChanged(bool value)
    {
        Debug.Log("OnSoundChanged " + value);
        Singleton<Profile>.Instance.SoundOn = value;
        Singleton<Profile>.Instance.Save();
    }

}
