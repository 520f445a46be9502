/// <summary>
/// A tutorial step: at showDistance the race pauses and the step's message box shows (tips: the
/// string ids of its first, second and two-part third tip and its button); TutorialController.OnGet
/// closes it and the race goes on.
/// </summary>
public class TutorialTipView : AbstractTutorialView
{
	// 0 high on the screen, else low
	public int position;
	public int[] tips;

	public override void Show(TutorialController controller, bool show)
	{
		base.Show(controller, show);
		if (show)
		{
			controller.raceMgr.Suspend();
			controller.ShowMsgBox(position, tips[0], tips[1], tips[2], tips[3], tips[4]);
		}
		else
		{
			controller.raceMgr.Continue();
		}
	}
}
