using UnityEngine;

/// <summary>
/// Base of the interface widgets.
/// </summary>
public abstract class AbstractWidget : MonoBehaviour
{
    public virtual void Start()
    {
    }
}
