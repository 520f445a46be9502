/*
 * Builds one chapter page from a prefab and places it chapterId page widths along x. Each level
 * widget found in the prefab is bound to the level at the same place in that chapter. Unlock
 * refreshes the lock and stars of every level widget.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One chapter page of the level selection, one page width apart: its six levels.
/// </summary>
public class ItemChapterWidget : AbstractWidget
{
    public List<NewItemLevelWidget> NewItemLevelList = new List<NewItemLevelWidget>();

    public static ItemChapterWidget Create(LevelView levelView, GameObject parent, int chapterId,
        LevelController levelController, CommonController commonController,
        UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delShowStore,
        UIEventListener.VoidDelegate delRefresh, UIEventListener.VoidDelegate delUnlockAll,
        UIEventListener.VoidDelegate delRefreshAll)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load("Prefab/Widget/ItemChapter") as GameObject);
        obj.name = "chapter" + chapterId;
        // With an ItemWidth of 800, chapter 2 sits at x = 1600, so paging moves by whole item
        // widths.
        obj.transform.localPosition = new Vector3(levelView.ItemWidth * chapterId, 0, 0);
        ItemChapterWidget item = obj.GetComponent<ItemChapterWidget>();
        item.NewItemLevelList.AddRange(obj.GetComponentsInChildren<NewItemLevelWidget>());
        List<LevelInfo> levels = LevelInfoManager.GetGameChapters()[chapterId].LevelInfos;
        for (int i = 0; i < levels.Count; i++)
        {
            // Widgets are matched to levels by their order in the prefab's hierarchy. The prefab
            // must hold at least as many level widgets as the chapter has levels.
            item.NewItemLevelList[i].Init(levels[i], delShowCarSelect);
        }
        return item;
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
        foreach (NewItemLevelWidget item in NewItemLevelList)
        {
            item.UpdateInfo();
        }
    }
}
