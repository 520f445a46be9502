using UnityEngine;

/// <summary>
/// Root of the common scene: holds the car show and opens the screen the menu asked for.
/// </summary>
public class CommonController : MonoBehaviour
{
    public CarShowWidget carShowWidget;

    void Start()
    {
        SceneConstant.ShowFirstScreen(this);
    }

    public void EnableView()
    {
        carShowWidget.carShow.enabled = true;
    }

    public void DisableView()
    {
        carShowWidget.carShow.enabled = false;
    }

    public void HideCarView()
    {
        carShowWidget.carView.SetActive(false);
    }

    public void ShowOperateView()
    {
        carShowWidget.carView.SetActive(true);
        ResetFieldOfView4OperateView();
    }

    public void ResetFieldOfView4OperateView()
    {
        carShowWidget.carShow.ShowMiddleView();
    }
}
