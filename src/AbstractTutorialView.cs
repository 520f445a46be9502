using UnityEngine;

/// <summary>
/// One step of a tutorial level, shown by TutorialController once the racer has covered showDistance.
/// </summary>
public abstract class AbstractTutorialView : MonoBehaviour
{
	public float showDistance;
	public bool isVisible;

	public virtual void Show(TutorialController controller, bool show)
	{
		this.isVisible = show;
	}

	public virtual bool SuspendBeforePreview()
	{
		return false;
	}

	public virtual void Suspend()
	{
	}

	public virtual void Continue()
	{
	}

	public virtual void OnScreenClicked(GameObject go)
	{
	}
}
