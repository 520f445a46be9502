using UnityEngine;

public class CarShowWidget : AbstractWidget
{
    public GameObject carView;
    public CarShow carShow;

    public void ShowCar(CarInfo info)
    {
    }

    public void UpdateCarPaint(PaintInfo info)
    {
    }
}
