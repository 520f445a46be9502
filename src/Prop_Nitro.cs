/// <summary>
/// A car's nitro store. nitroID is the car's nitro bit (WMCar.PowerNitro / FireNitro).
/// </summary>
public class Prop_Nitro
{
	public Prop_Nitro(WMCar car, int max, float duration, float charge, float delay, int nitroID)
	{
	}

	public void UpdateStatus(float deltaTime)
	{
	}

	public void Refresh(int count)
	{
	}

	public void Add(int count)
	{
	}

	public void FireProp()
	{
	}

	public void Reset()
	{
	}
}
