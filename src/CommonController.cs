using UnityEngine;

public class CommonController : MonoBehaviour
{
    public CarShowWidget carShowWidget;

    public void EnableView()
    {
    }

    public void DisableView()
    {
    }

    public void HideCarView()
    {
    }

    public void ShowOperateView()
    {
    }

    public void ResetFieldOfView4OperateView()
    {
    }
}
