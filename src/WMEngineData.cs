/// <summary>
/// Engine figures of a car: top speed in km/h and acceleration to 100 km/h.
/// </summary>
public class WMEngineData
{
	public float topSpeed;
	public float accel100;
}
