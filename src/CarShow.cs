using UnityEngine;

/// <summary>
/// The garage view of the shown car, held by CarShowWidget.
/// </summary>
public class CarShow : MonoBehaviour
{
    public void ShowMaxView()
    {
    }

    public void ShowMiddleView()
    {
    }
}
