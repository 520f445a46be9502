using UnityEngine;

/// <summary>
/// A panel that shows and hides by its scale.
/// </summary>
public class SwitchScaleWidget : AbstractWidget
{
    public void Out()
    {
        transform.localScale = Vector3.zero;
    }
}
