using UnityEngine;

/// <summary>
/// Base of the screens' views; the controller on the same object sets their handlers.
/// </summary>
public abstract class AbstractView : MonoBehaviour
{
}
