using UnityEngine;

/// <summary>
/// Full throttle; tilting the device sideways steers, fully at half a g.
/// </summary>
public class DriverSensor : DriverBase
{
	public DriverSensor(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
	}

	public override void Drive()
	{
		throttle = 1f;
		steer = Mathf.Clamp(Input.acceleration.x * 2f, -1f, 1f);
	}
}
