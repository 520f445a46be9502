using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the screens' and dialogs' controllers. Shown controllers are pushed on a stack; the
/// device back key goes to the one on top.
/// </summary>
public abstract class AbstractController : MonoBehaviour
{
    private static readonly List<AbstractController> views = new List<AbstractController>();

    public void PushView(AbstractController controller)
    {
        views.Add(controller);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && views.Count > 0 && views[views.Count - 1] == this)
        {
            Back(null);
        }
    }

    public virtual void Back(GameObject button)
    {
        Remove();
    }

    public void Remove()
    {
        views.Remove(this);
        Destroy(gameObject);
    }
}
