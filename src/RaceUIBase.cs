/*
 * Base of the race HUD, giving it the screen-or-tilt input choice.
 */
using UnityEngine;

public class RaceUIBase : MonoBehaviour
{
	public enum InputMode
	{
		ScreenMode,
		SensorMode,
	}
}
