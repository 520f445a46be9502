using UnityEngine;

/// <summary>
/// Full throttle; a touch on the left half of the screen steers left, on the right half right.
/// </summary>
public class DriverScreen : DriverBase
{
	public DriverScreen(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
	}

	public override void Drive()
	{
		throttle = 1f;
		steer = Input.touchCount == 0 ? 0f : Input.GetTouch(0).position.x < Screen.width * 0.5f ? -1f : 1f;
	}
}
