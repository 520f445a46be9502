using UnityEngine;

/// <summary>
/// The camera of the garage: a middle view of the whole car, a close view for painting; a
/// horizontal drag turns the car while enabled.
/// </summary>
public class CarShow : MonoBehaviour
{
    public Transform car;
    public Vector3 posMiddle;
    public Vector3 posMax;

    void Update()
    {
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            car.Rotate(0, -Input.GetTouch(0).deltaPosition.x, 0);
        }
    }

    public void ShowMaxView()
    {
        transform.localPosition = posMax;
    }

    public void ShowMiddleView()
    {
        transform.localPosition = posMiddle;
    }
}
