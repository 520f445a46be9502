using UnityEngine;

/// <summary>
/// Fills while its car drifts (its body turned off the car's heading): duration seconds of drift
/// give a charge, which fires when the drift ends.
/// </summary>
public class Prop_NitroDrift : Prop_Nitro
{
	private const float DRIFT_ANGLE = 5f;

	private float fill;
	private bool drifting;

	public Prop_NitroDrift(WMCar car, int max, float duration, float cooldown, float delay, int nitroID)
		: base(car, max, duration, cooldown, delay, nitroID)
	{
	}

	public override void UpdateStatus(float deltaTime)
	{
		base.UpdateStatus(deltaTime);
		bool drift = Mathf.Abs(Mathf.Repeat(car.transform.GetChild(0).localEulerAngles.y + 180f, 360f) - 180f) > DRIFT_ANGLE;
		if (drift)
		{
			fill += deltaTime;
			if (fill >= duration)
			{
				fill = 0f;
				Add(1);
			}
		}
		else if (drifting && CouldFire())
		{
			FireProp();
		}
		drifting = drift;
	}

	public bool CouldFire()
	{
		return count > 0;
	}

	public override void Reset()
	{
		base.Reset();
		fill = 0f;
	}
}
