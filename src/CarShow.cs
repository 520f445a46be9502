using UnityEngine;

/// <summary>
/// The camera of the garage: a middle view of the whole car, a close view for painting.
/// </summary>
public class CarShow : MonoBehaviour
{
    public Vector3 posMiddle;
    public Vector3 posMax;

    public void ShowMaxView()
    {
        transform.localPosition = posMax;
    }

    public void ShowMiddleView()
    {
        transform.localPosition = posMiddle;
    }
}
