using UnityEngine;

/// <summary>
/// Shows the current car in the garage: CarFacotry's view car under carView, in its paint.
/// </summary>
public class CarShowWidget : AbstractWidget
{
    public GameObject carView;
    public CarShow carShow;
    private GameObject car;

    public void ShowCar(CarInfo info)
    {
        if (car != null)
        {
            Destroy(car);
        }
        car = CarFacotry.CreateViewCar(info.Alias, carView.transform.position, carView.transform.rotation);
        car.transform.parent = carView.transform;
        UpdateCarPaint(info.GetCurrentSelectedPaint());
    }

    public void UpdateCarPaint(PaintInfo info)
    {
        MaterialFactory.SetupForView(car, info);
    }
}
