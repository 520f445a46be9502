public class DriverScreen : DriverBase
{
	public DriverScreen(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
	}
}
