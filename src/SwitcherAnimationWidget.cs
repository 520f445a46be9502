using UnityEngine;

/// <summary>
/// A two-state switch: shows objOn or objOff.
/// </summary>
public class SwitcherAnimationWidget : AbstractWidget
{
    public GameObject objOn;
    public GameObject objOff;

    public void Init(bool isOn)
    {
        if (isOn) On();
        else Off();
    }

    public void On()
    {
        objOn.SetActive(true);
        objOff.SetActive(false);
    }

    public void Off()
    {
        objOn.SetActive(false);
        objOff.SetActive(true);
    }
}
