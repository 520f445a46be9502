/*
 * Holds a car's top speed and acceleration. AdjustSpeedByGlobalRatio works once per instance: top
 * speed 200 becomes (200-100)*0.5+100 = 150 and acceleration grows by 1.25, and for a player car
 * 200/150 goes into RaceConst.GLOBAL_SPEED_RATIO_DIV.
 */
using UnityEngine;

/// <summary>
/// Built-in race game car engine data in local data file.
/// </summary>
public class WMCar_EngineData : WMEngineData
{
	private bool isAdjusted;
	public float nitroSpeed = 30f;
	public float nitroPower = 10f;

	public WMCar_EngineData(float topSpeed, float accel)
	{
		this.topSpeed = topSpeed + 0.1f;
		this.accel100 = accel;
	}
	
	public void AdjustSpeedByGlobalRatio(bool autoDrive)
	{
		if (!isAdjusted)
		{
			isAdjusted = true;

			float oldSpeed = topSpeed;
			topSpeed = (topSpeed - 100) * 0.5f + 100;
			
			if (!autoDrive)
			{
				RaceConst.GLOBAL_SPEED_RATIO_DIV = oldSpeed / topSpeed;
			}
			
			accel100 *= 1.25f;
		}
	}
}
