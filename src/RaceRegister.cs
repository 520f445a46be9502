/// <summary>
/// One car's race record: its vehicle and the counts saved with a level record.
/// </summary>
public class RaceRegister
{
	public VehicleInfo vehicle;

	public int TotalCrashRoadCount { get; private set; }
	public int TotalN2OFireCount { get; private set; }

	public RaceRegister(VehicleInfo info, int id)
	{
		this.vehicle = info;
	}

	public void UpdateResult(WMCar car)
	{
	}

	public void Reset()
	{
		this.TotalCrashRoadCount = 0;
		this.TotalN2OFireCount = 0;
	}
}
