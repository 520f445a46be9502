using System.Collections.Generic;
using UnityEngine;

public class ItemChapterWidget : AbstractWidget
{
    public List<NewItemLevelWidget> NewItemLevelList = new List<NewItemLevelWidget>();

    public static ItemChapterWidget Create(LevelView levelView, GameObject parent, int chapterId,
        LevelController levelController, CommonController commonController,
        UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore,
        UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAll,
        UIEventListener.VoidDelegate delRefreshAll)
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

    public void Unlock()
    {
    }
}
