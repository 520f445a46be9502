/// <summary>
/// One racer's car, paint, name and engine for a race; aiInfo is set for computer cars only.
/// </summary>
public class VehicleInfo
{
    public bool isHero;
    public string namePlayer;
    public string head;
    public CarInfo carInfo;
    public PaintInfo paintInfo;
    public WMCar_EngineData engineData;
    public AIInfo aiInfo;

    /// <summary>
    /// Takes the car's selected paint and its current upgrade levels.
    /// </summary>
    public VehicleInfo(bool isHero, string name, string head, CarInfo car)
    {
        this.isHero = isHero;
        namePlayer = name;
        this.head = head;
        carInfo = car;
        paintInfo = car.GetCurrentSelectedPaint();
        engineData = new WMCar_EngineData(car.CurrentMaxSpeed, car.CurrentRealAccele);
    }

    // A computer racer: its role's name and avatar in its car.
    public VehicleInfo(AIInfo ai) : this(false, ai.RoleInfo.Name, "Avatar_" + ai.RoleInfo.Head, ai.CarInfo)
    {
        aiInfo = ai;
    }
}
