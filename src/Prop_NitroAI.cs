public class Prop_NitroAI : Prop_Nitro
{
	public Prop_NitroAI(WMCar car, int max, float duration, float charge, float delay, int nitroID)
		: base(car, max, duration, charge, delay, nitroID)
	{
	}
}
