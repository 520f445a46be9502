public class Prop_NitroDrift : Prop_Nitro
{
	public Prop_NitroDrift(WMCar car, int max, float duration, float charge, float delay, int nitroID)
		: base(car, max, duration, charge, delay, nitroID)
	{
	}

	public bool CouldFire()
	{
		return false;
	}
}
