/*
 * Shows the nine chapter maps of the level-select screen as a horizontally dragged carousel that
 * wraps at both ends. Start wires the button delegates and launches the Init coroutine. Init
 * builds the chapter widgets over several frames, hides the loading images and restores the saved
 * page. GameSettings.IndexLevelPage is the shared state: after any drag or recentre,
 * UpdateIndexTip shows only that page and its neighbours, and UpdateTransform moves distant pages
 * to the opposite end. The other methods toggle the main panel, unlock every chapter and grant ad
 * rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 总共有九张图片需要异步加载，以保证不会发生图片还未加载就显示的情况；
/// </summary>
public class LevelView : AbstractView
{
    //GameSettings中保存的是在单机模式PVE模式下玩家上次一停留的页码

    private const int DEPTH_VIEW_SCROLL = 0;

    /// <summary>
    /// Awake reads this once and then resets it to unknow, so a value set before the view is
    /// created applies to that one creation only.
    /// </summary>
    public static int entry = (int)EntryEnum.unknow;
    private bool isChapterNewShow = false;
    private int entryCurrent;
    public bool IsChapterNewShow { set { isChapterNewShow = value; } get { return isChapterNewShow; } }

    /* ==================== UI Control ==================== */
    public GameObject panelRoot;
    public NewTitleBarInfoWidget titleBar;
    public GameObject panMain;
    public GameObject[] imgLoadingArray;
    private bool isMoveable = true;
    /// <summary>
    /// Every assignment through this property also calls levelController.ResetMoveable, so
    /// levelController must be set before Init first assigns it.
    /// </summary>
    public bool IsMoveable
    {
        set
        {
            isMoveable = value;
            levelController.ResetMoveable();
        }
        get { return isMoveable; }
    }
    public GameObject viewScroll;
    public GameObject itemGrid;
    private List<ItemChapterWidget> itemChapterList = new List<ItemChapterWidget>();
    /// <summary>
    /// Width of one chapter page; UpdateTransform measures page distances with the same 1920-based
    /// expression.
    /// </summary>
    private int itemWidth = (int)(1920 * Constant.ratioWidth);
    public int ItemWidth { get { return itemWidth; } }
    public ImageButtonWidget imgPrev;
    public ImageButtonWidget imgNext;
    public ItemIndexWidget itemIndex;

    public AudioClip soundContinue;

    public UIEventListener.VoidDelegate delSelectPrev;                         // 上一个章节
    public UIEventListener.VoidDelegate delSelectNext;                         // 下一个章节
    public UIEventListener.VoidDelegate delShowCarSelect;                     // 车辆选择
    public UIEventListener.VoidDelegate delShowStore;                      // 显示商城
    public UIEventListener.VoidDelegate delRefresh;
    public UIEventListener.VoidDelegate delBack;

    private Vector3 sourceViewScrollPos;
    private Vector4 sourceViewScrollClipRange;
    private Vector3 deltaViewScrollPos;
    private Vector4 deltaViewScrollClipRange;
    private float duration2ViewScroll;
    private float elapsed2ViewScroll;

    public UITexture imgBackground;

    /* ==================== Controller ==================== */
    public CommonController commonController;
    public LevelController levelController;

    /* ==================== Start ==================== */
    void Awake()
    {
        viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL; //主界面眩光置最前

        titleBar.gameObject.AddComponent<UIPanel>();
        entryCurrent = entry;
        entry = (int)EntryEnum.unknow;
    }
    
    public void Resume()
    {
        titleBar.UpdateData(null);
        IsMoveable = true;
        viewScroll.GetComponent<UIDraggablePanel>().enabled = true;
    }

    void Start()
    {
        // These delegates are read here, so they must be assigned before Start runs.
        imgPrev.SetDelegate(delSelectPrev);
        imgNext.SetDelegate(delSelectNext);
        titleBar.btnBack.SetDelegate(delBack);
        titleBar.SetNeededController(GetComponent<LevelController>(), commonController);
        titleBar.SetStateSingleLine(i18n.GetString(82), null);
        
        StartCoroutine(Init());
        // The end of a manual drag and the end of centring on a child both run DragFinish, so
        // visibility and wrap-around are refreshed after either.
        viewScroll.GetComponent<UIDraggablePanel>().onDragFinished = new UIDraggablePanel.OnDragFinished(DragFinish);
        itemGrid.GetComponent<UICenterOnChild>().onFinished = new SpringPanel.OnFinished(DragFinish);
    }

    public IEnumerator Init()
    {

        IsMoveable = true;
        viewScroll.GetComponent<UIDraggablePanel>().enabled = true;

        itemIndex.Init(9, 40, 121);
        // Each yield return 0 waits one frame, spreading widget creation, showing and page
        // restoration over separate frames.
        yield return 0;

        // One widget per page 0 to 8, kept hidden until all nine exist.
        for (int i = 0; i < 9; i++)
        {
            ItemChapterWidget item = ItemChapterWidget.Create(this, itemGrid, i, GetComponent<LevelController>(), commonController, delShowCarSelect, null, new UIEventListener.VoidDelegate(Refresh), new UIEventListener.VoidDelegate(UnlockAllChapter), new UIEventListener.VoidDelegate(RefreshAllItem));
            itemChapterList.Add(item);

            item.Hide();
        }
        yield return 0;

        GameObject[] imgLoadingArray = this.imgLoadingArray;
        foreach (GameObject imgLoading in imgLoadingArray)
        {
            imgLoading.SetActive(false);
        }

        foreach (ItemChapterWidget item in itemChapterList)
        {
            item.Show();
        }

        // Must run after the widgets are added, because it indexes itemChapterList by the saved
        // page.
        RestoreLevelPageIndex();
        yield return 0;
    }

    private void RefreshAllItem(GameObject obj)
    {
        StartUpdateLevelPageIndex(0, 0);
    }

    private void Refresh(GameObject obj)
    {
        titleBar.UpdateData(null);
    }

    private void RestoreLevelPageIndex()
    {
        // Clamps the saved page into 0..8, the range of the nine widgets, before it is used as a
        // list index.
        if (GameSettings.IndexLevelPage < 0) GameSettings.IndexLevelPage = 0;
        if (GameSettings.IndexLevelPage > 8) GameSettings.IndexLevelPage = 8;

        // For example, with a first GID of 100 and 104 passed, nextLevel is 5, so datas[4] is
        // checked and datas[5] is the candidate next level.
        int nextLevel = GameSettings.MaxRaceLevelPassed - LevelInfoData.datas[0].GID + 1;  //已经通过的最高章节关卡 后的一级

        if (nextLevel > 0 && nextLevel < 54)
        {
            if (LevelInfoData.datas[nextLevel - 1].UnlockStars != 0) //nextLevel前一关卡  // 特殊存档
            {
                // If the entry before nextLevel has nonzero UnlockStars, its chapter is the saved
                // page and the next level is unlocked, the page advances to the next level's
                // chapter.
                if (LevelInfoData.datas[nextLevel - 1].ChapterId == GameSettings.IndexLevelPage   // 如果为已经通过通过的最高章节
                    && !LevelInfoManager.IsLevelLocked(LevelInfoData.datas[nextLevel].ChapterId, nextLevel))
                {
                    GameSettings.IndexLevelPage = LevelInfoData.datas[nextLevel].ChapterId;
                }
            }
        }

        // Needs at least three level widgets on the page; the clip width is the step from the
        // first to the third widget plus one collider width.
        NewItemLevelWidget[] list = itemChapterList[GameSettings.IndexLevelPage].gameObject.GetComponentsInChildren<NewItemLevelWidget>();
        float wBoxCollider = list[0].gameObject.GetComponent<BoxCollider>().size.x;
        Vector3 posStep = list[2].transform.localPosition - list[0].transform.localPosition;

        // Position and clip centre shift by the same amount in opposite directions, e.g. page 2
        // puts the panel at x = -2 × itemWidth and the clip centre at 2 × itemWidth, so the
        // visible window stays fixed on screen.
        viewScroll.transform.localPosition = new Vector3(-itemWidth * GameSettings.IndexLevelPage, -50f * Constant.ratioChanged, 0);

        viewScroll.GetComponent<UIPanel>().clipRange = new Vector4(itemWidth * GameSettings.IndexLevelPage, 0f,
            (posStep.x + wBoxCollider) * Constant.ratioWidth,
            360f * Constant.ratioChanged);

        StartUpdateLevelPageIndex(0, 0);
    }

    private void UpdateTransform()
    {
        Vector3 viewCenter = itemChapterList[GameSettings.IndexLevelPage].transform.localPosition;
        float viewCenterX = viewCenter.x;

        for (int i = 0; i < itemChapterList.Count; i++)
        {
            float itemCenterX = itemChapterList[i].transform.localPosition.x;

            // Truncated to whole pages; with nine chapters the half-count is 4, so a page more than
            // four pages to one side is moved to the other end, keeping the carousel wrapping both
            // ways.
            int distance = (int)((viewCenterX - itemCenterX) / (1920 * Constant.ratioWidth));

            // Example with nine chapters centred on page 0 at x 0: page 8 sits eight widths right,
            // giving distance -8, below -4, so the second branch moves it left by nine widths to
            // become page 0's left neighbour.
            if (distance > LevelInfoManager.GetGameChapters().Count / 2) //横向左移一个章节地图
            {
                itemChapterList[i].transform.localPosition += new Vector3(1920 * LevelInfoManager.GetGameChapters().Count * Constant.ratioWidth, 0, 0);
            }
            else if (distance < -LevelInfoManager.GetGameChapters().Count / 2) //横向右移一个章节地图
            {
                itemChapterList[i].transform.localPosition -= new Vector3(1920 * LevelInfoManager.GetGameChapters().Count * Constant.ratioWidth, 0, 0);
            }

        }

    }

    public void StartUpdateLevelPageIndex(int direction, int? distance)
    {
        UpdateIndexTip();

        Transform currItemChapter = itemChapterList[GameSettings.IndexLevelPage].transform;
        itemGrid.GetComponent<UICenterOnChild>().closestObj = currItemChapter;
        itemGrid.GetComponent<UICenterOnChild>().Recenter();

        UpdateTransform();
    }

    public void UpdateIndexTip()
    {
        itemIndex.SetIndex(GameSettings.IndexLevelPage); //GameSettings.IndexLevelPage为当前地图关卡索引值

        imgPrev.Show();
        imgNext.Show();

        // Returns the arrows' position and alpha tweens to their start on every page change.
        imgPrev.GetComponentInChildren<TweenPosition>().Reset();
        imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
        imgNext.GetComponentInChildren<TweenPosition>().Reset();
        imgNext.GetComponentInChildren<TweenAlpha>().Reset();

        // Only the current page and its immediate neighbours stay shown; for page 4, pages 3 to 5
        // are shown and the other six hidden.
        for (int i = 0; i < itemChapterList.Count; i++)
        {
            if (i < GameSettings.IndexLevelPage - 1
                || i > GameSettings.IndexLevelPage + 1)
            {
                itemChapterList[i].Hide();
            }
            else
            {
                itemChapterList[i].Show();
            }
        }

        // The first and last pages are neighbours across the wrap, so page 0 also shows page 8,
        // and page 8 also shows page 0.
        if (GameSettings.IndexLevelPage == 0)
        {
            itemChapterList[itemChapterList.Count - 1].Show();
        }
        if (GameSettings.IndexLevelPage == itemChapterList.Count - 1)
        {
            itemChapterList[0].Show();
        }
    }

    private void DragFinish()
    {
        UpdateIndexTip();
        UpdateTransform();
    }

    public void UnlockAllChapter(GameObject obj)
    {
        foreach (ItemChapterWidget itemChapter in itemChapterList)
        {
            itemChapter.Unlock();
        }
    }

    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        titleBar.SetNeededController(controller, commonController);
    }

    public void ShowPanMain()
    {
        viewScroll.GetComponent<UIPanel>().depth = 0; //主界面眩光置最前      
        titleBar.GetComponent<DrawerAnimationWidget>().In();

        /* ==================== 显示移动方可用 ==================== */
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
        // Assigns the field rather than IsMoveable, so levelController.ResetMoveable is not called
        // here; the same holds in HidePanMain.
        isMoveable = true;
    }

    public void HidePanMain()
    {
        // Depth -2 puts the scroll panel behind the others while panMain is moved to x -1000.
        viewScroll.GetComponent<UIPanel>().depth = -2; //主界面眩光置后
        titleBar.GetComponent<DrawerAnimationWidget>().Out();

        /* ==================== 隐藏移动方不可用 ==================== */
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
        isMoveable = false;
    }

    /// <summary>
    /// No range check; indexPage is used directly as a list index, valid from 0 to 8 after Init.
    /// </summary>
    public ItemChapterWidget GetItemChapterWidget(int indexPage)
    {
        return itemChapterList[indexPage];
    }

    public NewItemLevelWidget GetItemLevelWidget(int indexPage, int indexItem)
    {
        return itemChapterList[indexPage].NewItemLevelList[indexItem];
    }

    public void MoveIn()
    {

    }

    public void MoveOut()
    {
    }

    public enum EntryEnum
    {
        unknow = 0,
        normal = 1, //由点击其他方式进入
        result = 2, //返回主界面
    }

    public void OnclickBtnFreeCoin_2()
    {
        // The reward is granted only in the callback, and the label is then refreshed from the
        // stored total.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () =>
        {
            GameSettings.AddCountCoin(3000);
            titleBar.btnCoin.label.text = GameSettings.CountCoin.ToString();
            ToastWidget.Toast("Get 3000 Coins");
        });
    }

    public void OnclickBtnFreeN20()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, () =>
        {
            GameSettings.AddCountN2O(2);
            titleBar.btnN2O.label.text = GameSettings.CountN2O.ToString();
            ToastWidget.Toast("Get 2 Nitro");
        });
    }
}
