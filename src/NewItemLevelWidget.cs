using UnityEngine;

/// <summary>
/// One level on a chapter page: its title, stars and lock; a tap on an unlocked level selects it.
/// </summary>
public class NewItemLevelWidget : AbstractWidget
{
    public UILabel labelTitle;
    public UISprite imgStars;
    public UISprite imgLock;

    private LevelInfo levelInfo;
    private UIEventListener.VoidDelegate delSelect;

    public void Init(LevelInfo info, UIEventListener.VoidDelegate delSelect)
    {
        levelInfo = info;
        this.delSelect = delSelect;
        labelTitle.text = string.Format(i18n.GetString(79), info.ChapterId + 1, info.Id % 6 + 1, info.TrackInfo.TrackName + " " + info.RaceType.ModeName);
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        imgLock.gameObject.SetActive(LevelInfoManager.IsLevelLocked(levelInfo.ChapterId, levelInfo.Id));
        imgStars.spriteName = "Star" + levelInfo.UnlockStars;
    }

    void OnClick()
    {
        if (!LevelInfoManager.IsLevelLocked(levelInfo.ChapterId, levelInfo.Id))
        {
            LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);
            delSelect(gameObject);
        }
    }
}
