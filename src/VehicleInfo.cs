/// <summary>
/// One racer's car, paint, name and engine for a race; aiInfo is set for computer cars only.
/// </summary>
public class VehicleInfo
{
    public CarInfo carInfo;
    public PaintInfo paintInfo;
    public string namePlayer;
    public WMCar_EngineData engineData;
    public AIInfo aiInfo;

    /// <summary>
    /// Takes the car's selected paint and its current upgrade levels.
    /// </summary>
    public VehicleInfo(bool isHero, string name, string head, CarInfo car)
    {
        carInfo = car;
        paintInfo = car.GetCurrentSelectedPaint();
        namePlayer = name;
        engineData = new WMCar_EngineData(car.CurrentMaxSpeed, car.CurrentRealAccele);
    }
}
