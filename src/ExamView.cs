/*
 * Drives a horizontally scrolling, wrap-around list of exam levels, one full-width page per level
 * in the exam chapter. Start wires the arrow buttons and title bar, then the Init coroutine builds
 * one item widget per level over several frames and restores the saved page from
 * GameSettings.IndexExamPage. That shared index is the single source of the current page. Each
 * page change runs UpdateIndexTip, recentering and UpdateTransform in that order, so only the
 * current page and its neighbours are visible and the end pages are moved next to each other to
 * close the loop.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExamView : AbstractView
{
    public enum EntryEnum
    {
        unknow,//mean enter from activity
        normal,//mean enter from normal view
        result,//mean enter from result
    }

    //-------Para------
    // Depth
    private const int DEPTH_VIEW_SCROLL = 0;

    //Mark the new changed chapter
    private bool isChapterNewShow = false;

    //Entry
    private int entryCurrent;
    /// <summary>
    /// Read once in Awake, then reset to unknow, so a caller must set it before each opening of the
    /// view, or the next view sees unknow.
    /// </summary>
    public static int entry = (int)EntryEnum.unknow;
    
    //View
    public GameObject panelRoot;
    public NewTitleBarInfoWidget titleBar;
    private bool isMoveable = true;
    public GameObject panMain;
    public GameObject[] imgLoadingArray;
    private List<ItemExamWidget> itemExamList = new List<ItemExamWidget>();
    public GameObject viewScroll;
    public GameObject itemGrid;
    public ImageButtonWidget imgPrev;
    public ImageButtonWidget imgNext;
    /// <summary>
    /// One page is a full 1920-unit design width scaled to the screen; page positions and clip
    /// offsets are multiples of this.
    /// </summary>
    private int itemWidth = (int)(1920 * Constant.ratioWidth);
    public ItemIndexWidget itemIndex;
    public AudioClip soundContinue;

    //Delegate
    public UIEventListener.VoidDelegate delSelectPrev;
    public UIEventListener.VoidDelegate delSelectNext;
    public UIEventListener.VoidDelegate delShowCarSelect;
    public UIEventListener.VoidDelegate delShowStore;
    public UIEventListener.VoidDelegate delRefresh;
    public UIEventListener.VoidDelegate delBack;

    //UI tween
    private Vector3 sourceViewScrollPos;
    private Vector4 sourceViewScrollClipRange;
    private Vector3 deltaViewScrollPos;
    private Vector4 deltaViewScrollClipRange;
    private float duration2ViewScroll;
    private float elapsed2ViewScroll;

    //Background
    public UITexture imgBackground;

    //Controller
    public CommonController commonController;

    //----------------Get Set----------------
    public bool IsMoveable
    {
        get
        {
            return isMoveable;
        }
        set
        {
            isMoveable = value;
        }
    }

    public bool IsChapterNewShow
    {
        get
        {
            return isChapterNewShow;
        }
        set
        {
            isChapterNewShow = value;
        }
    }

    public int ItemWidth
    {
        get
        {
            return itemWidth;
        }
    }

    //----------------Super Function----------------
    private void Awake()
    {
        viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;

        // Gives the title bar its own panel, so its drawing is not tied to the scroll panel whose
        // depth ShowPanMain and HidePanMain change.
        titleBar.gameObject.AddComponent<UIPanel>();

        entryCurrent = entry;
        entry = (int)EntryEnum.unknow;
    }

    public void Resume()
    {
        titleBar.UpdateData(null);
        
        foreach (var item in itemExamList)
        {
            item.ShowInfo();
        }
    }

    // Use this for initialization
    private void Start()
	{
        imgPrev.SetDelegate(delSelectPrev);
        imgNext.SetDelegate(delSelectNext);

        var prevTweenPos = imgPrev.GetComponentInChildren<TweenPosition>();
        // Tween endpoints are authored for the design resolution; scaling them by the screen
        // ratios keeps the arrow animation the same relative size on any screen.
        prevTweenPos.from = Vector3.Scale(prevTweenPos.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        prevTweenPos.to = Vector3.Scale(prevTweenPos.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

        var nextTweenPos = imgNext.GetComponentInChildren<TweenPosition>();
        nextTweenPos.from = Vector3.Scale(nextTweenPos.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        nextTweenPos.to = Vector3.Scale(nextTweenPos.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

        titleBar.btnBack.SetDelegate(delBack);

        titleBar.SetNeededController(this.GetComponent<ExamController>(), commonController);
        titleBar.SetStateSingleLine(i18n.GetString(178), null);

        StartCoroutine(Init());
	}

    /// <summary>
    /// Yields a frame after the index dots, after creating the items and at the end to spread the
    /// work. Items are created hidden and only shown after the loading images are turned off;
    /// RestoreLevelPageIndex then hides all but the current page and its neighbours.
    /// </summary>
    public IEnumerator Init()
    {
        #region Create item into scroll grid
        itemIndex.Init(LevelInfoManager.GetExamChapter().LevelInfos.Count, 40, 121);
        yield return 0;

        for (int i = 0; i < LevelInfoManager.GetExamChapter().LevelInfos.Count; i++)
        {
            var item = ItemExamWidget.Create(this, itemGrid,
               i, this.GetComponent<ExamController>(), commonController, delShowCarSelect, Refresh);
            itemExamList.Add(item);

            item.Hide();
        }
        #endregion
        yield return 0;

        foreach (var imgLoading in imgLoadingArray)
        {
            imgLoading.SetActive(false);
        }

        foreach (var item in itemExamList)
        {
            item.Show();
        }

        RestoreLevelPageIndex();

        yield return 0;
    }

    private void RefreshAllItem(GameObject obj)
    {
        titleBar.delBackToLastView = null;
    }

    private void Refresh(GameObject obj)
    {
        titleBar.UpdateData(null);
    }

    /// <summary>
    /// Moves far items by a whole strip width so the list wraps around. Example: with 5 levels the
    /// threshold is 5/2 = 2 pages. If page 0 sits at x = 0, item 4 at 4w gives dir = -4 ≤ -2, so it
    /// moves by -5w to -w and appears left of page 0. The integer cast truncates partial page
    /// offsets toward zero.
    /// </summary>
    private void UpdateTransform()
    {
        var centralItemX = itemExamList[GameSettings.IndexExamPage].transform.localPosition.x;

        for (int i = 0; i < itemExamList.Count; i++)
        {
            var dir = (int)((centralItemX - itemExamList[i].transform.localPosition.x) / ((float)(1920 * Constant.ratioWidth)));

            if (dir >= LevelInfoManager.GetExamChapter().LevelInfos.Count / 2)
            {
                itemExamList[i].transform.localPosition += new Vector3(1920 * LevelInfoManager.GetExamChapter().LevelInfos.Count * Constant.ratioWidth, 0, 0);
                Debug.Log("Update tranform moved : " + i);
            }
            else if (dir <= -LevelInfoManager.GetExamChapter().LevelInfos.Count / 2)
            {
                itemExamList[i].transform.localPosition -= new Vector3(1920 * LevelInfoManager.GetExamChapter().LevelInfos.Count * Constant.ratioWidth, 0, 0);
                Debug.Log("Update tranform moved : " + i);
            }
        }
    }

    private void RestoreLevelPageIndex()
    {
        if (GameSettings.IndexExamPage < 0)
        {
            GameSettings.IndexExamPage = 0;
        }

        // Clamps the saved page into 0 to count - 1, so a stale index from a longer chapter still
        // points at a real item.
        if (GameSettings.IndexExamPage > LevelInfoManager.GetExamChapter().LevelInfos.Count - 1)
        {
            GameSettings.IndexExamPage = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
        }

        // Moving the scroll left by index pages while shifting the clip centre right by the same
        // amount keeps the clip window over the screen. Example: index 2 gives position -2w and
        // clip centre 2w.
        viewScroll.transform.localPosition = new Vector3(-itemWidth * GameSettings.IndexExamPage, -50 * Constant.ratioChanged, 0);
        viewScroll.GetComponent<UIPanel>().clipRange = new Vector4(
            itemWidth * GameSettings.IndexExamPage, 0, 800, 400);

        StartUpdateLevelPageIndex(0, 0);
    }

  

    /// <summary>
    /// The steps must run in this order: neighbours are shown first, the grid is then recentred on
    /// the current item, and the wrap in UpdateTransform then measures from that item's position.
    /// </summary>
    public void StartUpdateLevelPageIndex(int direction, int? distance)
    {
        UpdateIndexTip();
        itemGrid.GetComponent<UICenterOnChild>().closestObj = itemExamList[GameSettings.IndexExamPage].transform;
        itemGrid.GetComponent<UICenterOnChild>().Recenter();
        UpdateTransform();
    }

    public void UpdateIndexTip()
    {
        itemIndex.SetIndex(GameSettings.IndexExamPage);
        imgPrev.Show();
        imgNext.Show();
        imgPrev.GetComponentInChildren<TweenPosition>().Reset();
        imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
        imgNext.GetComponentInChildren<TweenPosition>().Reset();
        imgNext.GetComponentInChildren<TweenAlpha>().Reset();

        // Only the current page and the pages directly before and after it stay active. This
        // limits how many pages are drawn at once.
        for (int i = 0; i < itemExamList.Count; i++)
        {
            if (i < (GameSettings.IndexExamPage - 1) ||
                i > (GameSettings.IndexExamPage + 1)
                )
            {
                itemExamList[i].Hide();
            }
            else
            {
                itemExamList[i].Show();
            }
        }
        // At either end the neighbour across the wrap is also shown. Example: with 5 pages and
        // index 0, pages 0, 1 and 4 are visible.
        if (GameSettings.IndexExamPage == 0)
        {
            itemExamList[itemExamList.Count - 1].Show();
        }
        if (GameSettings.IndexExamPage == (itemExamList.Count - 1))
        {
            itemExamList[0].Show();
        }
    }

    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        titleBar.SetNeededController(controller, commonController);
    }

    public void ShowPanMain()
    {
        viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
        titleBar.GetComponent<DrawerAnimationWidget>().In();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
        isMoveable = true;
    }

    public void HidePanMain()
    {
        // Puts the scroll panel below its normal depth, slides the main panel off to the left and
        // blocks movement; ShowPanMain undoes each of these steps.
        viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL - 2;
        titleBar.GetComponent<DrawerAnimationWidget>().Out();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
        isMoveable = false;
    }

    public void MoveIn()
    {
    }

    public void MoveOut()
    {
    }

    //----------------Free Coin & N20----------------
    public void OnclickBtnFreeCoin_2()
    {
        // The reward runs only in the callback after the ad. The coin label is written directly so
        // it matches the new count without a full title bar refresh.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () =>
        {
            GameSettings.AddCountCoin(3000);
            titleBar.btnCoin.label.text = GameSettings.CountCoin.ToString();
            ToastWidget.Toast(@"Get 3000 Coins");

        }, null);
    }

    public void OnclickBtnFreeN20()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, () =>
        {
            GameSettings.AddCountN2O(2);
            titleBar.btnN2O.label.text = GameSettings.CountN2O.ToString();
            ToastWidget.Toast(@"Get 2 Nitro");
            
        }, null);
    }
}
