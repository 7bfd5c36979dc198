using UnityEngine;

/// <summary>
/// Plays the effects on one source and the music on another, each only while the profile has it
/// switched on.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public AudioSource sfxSource;
    public AudioSource musicSource;
    /// <summary>
    /// One clip per SoundType, in the enum's order.
    /// </summary>
    public AudioClip[] clips;

    public void PlaySfx(SoundType type)
    {
        if (Singleton<Profile>.Instance.SoundOn)
            sfxSource.PlayOneShot(clips[(int)type]);
    }

    public void PlayMusic(SoundType type, bool loop = true)
    {
        if (!Singleton<Profile>.Instance.MusicOn)
            return;

        musicSource.clip = clips[(int)type];
        musicSource.loop = loop;
        musicSource.Play();
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }
}

public enum SoundType
{
    Click,
    Jump,
    Goal,
    GameOver,
    Music
}
