/// <summary>
/// What steers a car (WMH1.carDriver): DriverAuto, DriverScreen or DriverSensor. Drive sets the
/// throttle (0 to 1) and the steering (-1 left to 1 right) that the car reads every step.
/// </summary>
public abstract class DriverBase
{
	public float throttle;
	public float steer;

	public abstract void Drive();

	public virtual void Reset()
	{
		throttle = 0f;
		steer = 0f;
	}
}
