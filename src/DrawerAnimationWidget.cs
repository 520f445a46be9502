using UnityEngine;

/// <summary>
/// A panel that slides in and out by its anchor's pixel offset.
/// </summary>
public class DrawerAnimationWidget : AbstractWidget
{
    public Vector2 positionOffSetIn;
    public Vector2 positionOffSetOut;

    public void In()
    {
        GetComponent<UIAnchor>().pixelOffset = positionOffSetIn;
    }

    public void Out()
    {
        GetComponent<UIAnchor>().pixelOffset = positionOffSetOut;
    }
}
