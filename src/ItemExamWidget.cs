using UnityEngine;

public class ItemExamWidget : AbstractWidget
{
    public static ItemExamWidget Create(ExamView examView, GameObject parent, int index,
        ExamController examController, CommonController commonController,
        UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {
        return null;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowInfo()
    {
    }
}
