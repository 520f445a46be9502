using UnityEngine;

/// <summary>
/// An opponent's stock nitro: a count of -1 (AIInfo.AIN2OAmount) starts it empty, to be filled by
/// WMCar_AI.UpdateN2OCount.
/// </summary>
public class Prop_NitroAI : Prop_Nitro
{
	public Prop_NitroAI(WMCar car, int max, float duration, float cooldown, float delay, int nitroID)
		: base(car, max, duration, cooldown, delay, nitroID)
	{
	}

	public override void Refresh(int count)
	{
		base.Refresh(Mathf.Max(count, 0));
	}
}
