using UnityEngine;

/// <summary>
/// Plays the music and the sound effects as the settings allow.
/// </summary>
public class AudioUtil
{
    public static void PlayBackgroundMusic()
    {
        GameObject soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
        if (soundBackground != null && GameSettings.MusicSwitch == 1 && !soundBackground.audio.isPlaying)
        {
            soundBackground.audio.Play();
        }
    }

    public static void PlaySoundEffect(AudioClip clip)
    {
        if (GameSettings.SoundSwitch > 0)
        {
            NGUITools.PlaySound(clip);
        }
    }
}
