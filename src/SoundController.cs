using UnityEngine;

public class SoundController : MonoBehaviour
{
	public enum SoundType
	{
		AUDIO_EATN2O,
	}

	public void Setup(GameObject resource, WMCar car)
	{
	}

	public void PlaySkid(bool on, float volume)
	{
	}

	public void PlayToolSound(SoundType type)
	{
	}
}
