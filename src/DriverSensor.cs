public class DriverSensor : DriverBase
{
	public DriverSensor(WMH1 car, WMWayKnow wayKnow, PE_IUserInput userInput)
	{
	}
}
