/// <summary>
/// One racer's car, paint, name and engine for a race; aiInfo is set for computer cars only.
/// </summary>
public class VehicleInfo
{
    public string namePlayer;
    public CarInfo carInfo;
    public PaintInfo paintInfo;
    public WMCar_EngineData engineData;
    public AIInfo aiInfo;

    /// <summary>
    /// Takes the car's selected paint and its current upgrade levels.
    /// </summary>
    public VehicleInfo(bool isHero, string name, string head, CarInfo car)
    {
        namePlayer = name;
        carInfo = car;
        paintInfo = car.GetCurrentSelectedPaint();
        engineData = new WMCar_EngineData(car.CurrentMaxSpeed, car.CurrentRealAccele);
    }

    // A computer racer: its role's name in its car.
    public VehicleInfo(AIInfo ai) : this(false, ai.RoleInfo.Name, null, ai.CarInfo)
    {
        aiInfo = ai;
    }
}
