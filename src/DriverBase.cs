/// <summary>
/// What steers a car (WMH1.carDriver): DriverAuto, DriverScreen or DriverSensor.
/// </summary>
public abstract class DriverBase
{
	public virtual void Reset()
	{
	}
}
