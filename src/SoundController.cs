using UnityEngine;

/// <summary>
/// The hero car's sounds: the skid loop and the one-shot tool sounds (SoundType indexes toolClips).
/// </summary>
public class SoundController : MonoBehaviour
{
	public enum SoundType
	{
		AUDIO_EATN2O,
	}

	public AudioSource skid;
	public AudioSource tool;
	public AudioClip[] toolClips;

	public void Setup(GameObject resource, WMCar car)
	{
		skid.mute = tool.mute = GameSettings.SoundSwitch == 0;
	}

	public void PlaySkid(bool on, float volume)
	{
		skid.volume = volume;
		if (on && !skid.isPlaying)
			skid.Play();
		else if (!on)
			skid.Stop();
	}

	public void PlayToolSound(SoundType type)
	{
		tool.PlayOneShot(toolClips[(int)type]);
	}
}
