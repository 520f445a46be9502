public class DriverAuto : DriverBase
{
	public DriverAuto(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
	}

	public void EscapeFollow(WMCar other)
	{
	}

	public void HitCar(WMCar other)
	{
	}

	public void FrontBlock(WMCar other)
	{
	}
}
