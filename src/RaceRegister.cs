/// <summary>
/// One car's race record: its vehicle, its result (race time and standing, 0 for the first) and
/// the counts saved with a level record.
/// </summary>
public class RaceRegister
{
	public VehicleInfo vehicle;
	public float time;
	public int standing;

	private int totalCrashRoadCount;
	private int totalN2OFireCount;
	public int TotalCrashRoadCount { get { return totalCrashRoadCount; } set { totalCrashRoadCount = value; } }
	public int TotalN2OFireCount { get { return totalN2OFireCount; } set { totalN2OFireCount = value; } }

	public RaceRegister(VehicleInfo info, int id)
	{
		this.vehicle = info;
	}

	public void UpdateResult(WMCar car)
	{
		this.time = car.totalTime;
		this.standing = car.standing;
	}

	public void Reset()
	{
		this.time = 0f;
		this.standing = 0;
		this.TotalCrashRoadCount = 0;
		this.TotalN2OFireCount = 0;
	}
}
