using UnityEngine;

/// <summary>
/// Moves a panel between its place and other places; Pos sets its local position.
/// </summary>
public class SwitchWidget : AbstractWidget
{
    // How far the panel moves when it switches out.
    public Vector3 PosOffset;

    private Vector3 posIn;

    public Vector3 PosIn { get { return posIn; } }

    void Awake()
    {
        posIn = transform.localPosition;
    }

    public Vector3 Pos
    {
        set { transform.localPosition = value; }
    }
}
