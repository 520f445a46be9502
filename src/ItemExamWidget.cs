/*
 * Builds one exam page from a prefab, places it index page widths along x and ties it to the exam
 * chapter's level at the same index. It then fills in the page's title and rank. The select button
 * records that level as the selected one before it calls the given handler.
 */
using UnityEngine;

/// <summary>
/// One exam page: its number, the rank it gives and a button that picks it.
/// </summary>
public class ItemExamWidget : AbstractWidget
{
    public UILabel labelTitle;
    public UILabel labelRank;
    public ImageButtonWidget btnSelect;

    private LevelInfo levelInfo;

    public static ItemExamWidget Create(ExamView examView, GameObject parent, int index,
        ExamController examController, CommonController commonController,
        UIEventListener.VoidDelegate delShowCarSelect, UIEventListener.VoidDelegate delRefresh)
    {
        GameObject obj = NGUITools.AddChild(parent, Resources.Load("Prefab/Widget/ItemExam") as GameObject);
        obj.name = "exam" + index;
        obj.transform.localPosition = new Vector3(examView.ItemWidth * index, 0, 0);
        ItemExamWidget item = obj.GetComponent<ItemExamWidget>();
        item.levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[index];
        item.btnSelect.SetDelegate(delegate(GameObject btn)
        {
            // Because the level is selected first, whatever the handler opens already finds it
            // through GetSelectedLevelInfo.
            LevelInfoManager.SetSelectedLevelInfo(item.levelInfo.Id);
            delShowCarSelect(btn);
        });
        item.ShowInfo();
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

    // Level 54 + n is the exam for rank n + 1 (ArchiveInfoData).
    public void ShowInfo()
    {
        // The number counts from 1 within the exam chapter, so the chapter's first level gives 1
        // and the next gives 2. The same number is used as the index into ArchiveInfoData.datas.
        int number = levelInfo.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
        labelTitle.text = "L-" + number + " " + i18n.GetString(383);
        labelRank.text = ArchiveInfoData.datas[number].ArchiveName;
    }
}
