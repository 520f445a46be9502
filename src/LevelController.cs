/*
 * Drives the level selection screen and stores per-level data. LevelController is kept as a single
 * instance by Create. It wires the view's prev, next, car-select and back buttons, turns
 * one-finger horizontal swipes into page changes, and on car select builds the race config and
 * starts the race through RaceGhostManager. LevelInfo holds one level's table values and reads and
 * writes the player's progress through PlayerPrefs. Stars, record time, fail count and skill-point
 * flags are keyed by Id; upload state is keyed by GID, which GetRecord and UploadSuccess share.
 */
using Saga.SDK.Model;
using System;
using UnityEngine;

public class LevelController : AbstractController
{
    private LevelView levelView;
    private int chapterIdNew = -1;  //消息提示    
	private string sceneNameCurrent;    //当前关卡信息
    private CommonController commonController;
	
    
	/***************////拖动进入下一章节/////******************/
    private float posClickXBegin;
    private float posClickXEnd;
    /// <summary>
    /// Only touches with y below this value start or end a swipe; touch positions count from the
    /// screen bottom, so the top sixth is excluded.
    /// </summary>
    private float posMaxY;
    /// <summary>
    /// Set by a Began phase, so an Ended phase only records an end X for a touch that started below
    /// posMaxY.
    /// </summary>
    private bool isBegin = false;
	
    
    #region Interface

    void Awake()
    {
        this.levelView = this.gameObject.GetComponent<LevelView>();
        this.levelView.delSelectPrev = new UIEventListener.VoidDelegate(SelectPrev);
        this.levelView.delSelectNext = new UIEventListener.VoidDelegate(SelectNext);
        this.levelView.delShowCarSelect = new UIEventListener.VoidDelegate(ShowCarSelect);
        this.levelView.delBack = new UIEventListener.VoidDelegate(Back);
        // When the controller is created through Create, commonController is still unset here
        // because Init runs after Instantiate; Start passes it again through SetNeededController.
        this.levelView.commonController = this.commonController;
        this.levelView.levelController = this;
        
        /***********///拖动进入下一章节/***************/
        posMaxY = 0.8333333f * Screen.height;
    }

    void Start()
    {
				
        PushView(this);
        this.levelView.SetNeededController(this, this.commonController);
		UMengConstant.CheckFirstIntoLevel();
    }
    /***********///拖动进入下一章节/***************/

    public override void Update()
    {
        base.Update();
        CheckUpdateLevelPageIndex();
    }

    private void CheckUpdateLevelPageIndex()
    {
        // Swipes are only tracked while the view is movable; ShowCarSelect turns this off.
        if (this.levelView.IsMoveable)
        {
            // Only single-touch input counts; with two or more fingers the begin and end positions
            // are left as they are.
            if (Input.touchCount == 1)
            {
                Vector2 touchPosition = Input.GetTouch(0).position;
                if (touchPosition.y < posMaxY)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        Vector2 posTouch = Input.GetTouch(0).position;
                        posClickXBegin = posTouch.x;
                        isBegin = true;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (isBegin)
                        {
                            Vector2 posTouch = Input.GetTouch(0).position;
                            posClickXEnd = posTouch.x;
                            isBegin = false;
                        }
                    }
                }
            }

            // A swipe is handled once both ends are recorded. Example: begin 100 and end 300 give
            // a distance of 200; if that exceeds 10 * ratioWidth, the rightward move selects the
            // previous page with distance 200.
            if (posClickXBegin != 0
            && posClickXEnd != 0)
            {
                float distance = Mathf.Abs(posClickXEnd - posClickXBegin);
                if (distance > 10 * Constant.ratioWidth)
                {
                    if (posClickXEnd > posClickXBegin)
                    {
                        SelectPrevPage((int) distance);
                    }
                    else
                    {
                        SelectNextPage((int) distance);
                    }

                }
                // Both ends are cleared even when the move was too short, so the next swipe starts
                // fresh.
                posClickXBegin = 0;
                posClickXEnd = 0;
            }

        }
    }


	


    /// <summary>
    /// Drops any half-recorded swipe, so a pending begin position cannot pair with a later touch
    /// end.
    /// </summary>
    public void ResetMoveable()
    {
        isBegin = false;
        posClickXBegin = 0;
        posClickXEnd = 0;

    }

    #endregion

    #region Logic
    ///////////////////////章节开放提示///////////////////////////////
    private void CheckChapterNew()
    {
        // Consumes the pending new-chapter setting: it shows the notice, parses the chapter id and
        // clears the setting, so the notice appears once.
        if (!String.IsNullOrEmpty(GameSettings.ChapterNew))
        {
            this.levelView.IsChapterNewShow = true;
            this.chapterIdNew = int.Parse(GameSettings.ChapterNew);
            GameSettings.ChapterNew = null;
            
        }
    }

    private void CheckChapterNewConfirm(GameObject button)
    {
        // The initial -1 means no chapter id has been parsed, and in that case the notice stays
        // visible.
        if(this.chapterIdNew >= 0)
        {    
            CheckLevelNew();
            this.levelView.IsChapterNewShow = false;
        }
    }

    private void CheckChapterNewCancel(GameObject button)
    {
        this.levelView.IsChapterNewShow = false;
    }

    private void CheckLevelNew()
    {
        ItemChapterWidget item = this.levelView.GetItemChapterWidget(GameSettings.IndexLevelPage);
    }
    #endregion

    #region Action
    
    /// <summary>
    /// 向前翻关卡
    /// </summary>
    /// <param name="button"></param>
    private void SelectPrev(GameObject button)
    {
        // Button presses pass no distance, while swipes pass the swipe length.
        SelectPrevPage(null);
    }

    /// <summary>
    /// 向后翻关卡
    /// </summary>
    /// <param name="button"></param>
    private void SelectNext(GameObject button)
    {
        SelectNextPage(null);
    }
    

    /// <summary>
    /// Decrements the stored page index first, then asks the view to animate in direction 1;
    /// SelectNextPage mirrors this with an increment and direction -1.
    /// </summary>
    private void SelectPrevPage(int? distance)
    {
            GameSettings.SubIndexLevelPage();
            levelView.StartUpdateLevelPageIndex(1, distance);
    }

    private void SelectNextPage(int? distance)
    {
            GameSettings.AddIndexLevelPage();
            levelView.StartUpdateLevelPageIndex(-1, distance);
    }
    /// <summary>
    /// 关卡选择完成, 看车页面
    /// </summary>
    /// <param name="button"></param>
    private void ShowCarSelect(GameObject button)
    {
        // Stops swipe tracking and panel dragging, so input during the transition no longer
        // changes the page.
        this.levelView.IsMoveable = false;
        this.levelView.viewScroll.GetComponent<UIDraggablePanel>().enabled = false;
		UMengConstant.CheckFirstClickCar();
        //音效
        AudioUtil.PlaySoundEffect(levelView.soundContinue);
        ShowCarSelectInvoke();
    }

    protected void ShowCarSelectInvoke()
    {
        // Stores the selected level as the ghost manager's current level and also in the local
        // variable.
        LevelInfo levelInfo = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        AIInfo[] ais = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
        VehicleInfo heroVehicle = new VehicleInfo(true, GameSettings.HeroName, 
                                                        GameSettings.HeroHead, 
                                                        CarInfoManager.GetCurrentCarInfo());
        // The racer count passed is the AI count plus the hero, e.g. 3 AIs give 4.
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, heroVehicle), heroVehicle, ais.Length + 1, true);
        
    }

    public void Init(CommonController controller)
    {
        this.commonController = controller;
        // The controller may be null; Unity's bool conversion also treats a destroyed one as
        // false.
        if (this.commonController)
        {
            commonController.HideCarView();
        }

        this.levelView.Init();
    }

    public override void Back(GameObject button)
    {
        // If either title-bar shop panel sits at its in position, the press only hides the panels;
        // otherwise the view moves out and BackInvoke replaces the scene 0.1 seconds later.
        if(!(this.levelView.titleBar.panelN2OShop.positionOffSetIn == this.levelView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
        || this.levelView.titleBar.panelCoinShop.positionOffSetIn == this.levelView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset))
        {
            levelView.MoveOut();
            Invoke("BackInvoke", 0.1f);
        }
        else
        {
            this.levelView.titleBar.HideAllPanels();
        }
    }

    protected void BackInvoke()
    {
        // Returns to the last recorded scene, or to scene 1 when none is recorded (-1).
        if (SceneConstant.SceneLast != -1)
        {
            SceneConstant.ReplaceScene(this, 0, SceneConstant.SceneLast);
        }
        else
        {
            SceneConstant.ReplaceScene(this, 0, 1);
        }
    }
    
	
	/// <summary>
	/// With isClean the object is destroyed and unused assets are unloaded; otherwise it is only
	/// deactivated, and Create can reuse it.
	/// </summary>
	public void Remove(bool isClean)
	{
        if (isClean)
        {
            GameObject.DestroyImmediate(this.gameObject);
            Resources.UnloadUnusedAssets();
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
    #endregion

    #region Static
    /// <summary>
    /// The one controller kept between visits to this screen.
    /// </summary>
    private static LevelController instance;
    public static void Create(CommonController commonController)
    {
        // Unity's null check is also true after Remove(true) has destroyed the object, so a new
        // view is instantiated; a kept, deactivated instance is re-initialized, resumed and
        // reactivated instead.
        if (instance == null)
        {
            GameObject view = GameObject.Instantiate(Resources.Load("Prefab/View/ViewLevel")) as GameObject;
            instance = view.GetComponent<LevelController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.levelView.Resume();
            instance.gameObject.SetActive(true);
        }
    }
    #endregion
}





// 对应关卡信息表(临时对应)
public class LevelInfo
{
    /// <summary>
    /// Key prefixes for per-level PlayerPrefs entries, with the level Id appended, e.g.
    /// LEVEL_RECORD_TIME with Id 12 gives LevelRecordTime12.
    /// </summary>
    private const string LEVEL_UNLOCK_STARS = "LevelunlockStars";
    private const string LEVEL_SKILL_POINT_OBTAINED_BY_PLAY = "LevelSkillPointObtainedByPlay";
    private const string LEVEL_SKILL_POINT_OBTAINED = "LevelSkillPointObtained";
    private const string LEVEL_RECORD_TIME = "LevelRecordTime";
    private const string LEVEL_FAIL_TIMES = "FailTimes";

    /// <summary>
    /// Prefixes for upload bookkeeping, keyed by GID instead of Id, e.g. LV_CarID_ with GID 7 gives
    /// LV_CarID_7.
    /// </summary>
    private const string PROPERTY_N2OCOUNT = "LV_N2OCount_";
    private const string PROPERTY_CRASHCOUNT = "LV_CrashCount_";
    private const string PROPERTY_CARID = "LV_CarID_";
    private const string PROPERTY_RECORDID = "LV_RecordID_";
    private const string PROPERTY_UPLOAD = "LV_Upload";
    private const string PROPERTY_STATUS = "LV_Status";

    // 获取一手属性
    private int mId;                                         // 获取Id
    private int mGID;

    private int mChapterId;                                  // 获取关卡章节
    private int mRaceTypeId;                                 // 获取比赛类型
    private int mTrackId;                                    // 获取赛道Id
    private bool bIsReverse;                                 // 是否逆向比赛
    private int mRoundAmount;                                // 比赛圈数

    /// <summary>
    /// Index 0 holds the 3-star limit, 1 the 2-star limit and 2 the 1-star limit; both star reward
    /// arrays use the same order.
    /// </summary>
    private float[] mPassLimit;                              // 获取限时通关记录
    private int mFirstPassRewardCoin;                        // 获取基本通关奖励
    private int mRecordRewardCoin;                           // 破纪录奖励
    private int mPlayRewardCoin;                             // 比赛结束奖励
    private int[] mStarRewordCoin;                           // 星级奖励

    private int mFirstPassRewardSkillPoint;         // 技能点奖励
    private int mRecordRewardSkillPoint;            // 破纪录技能点奖励
    private int mPlayRewardSkillPoint;                 // 比赛结束技能点奖励
    private int[] mStarRewardSkillPoint;            // 三星级技能点奖励

    private int mLimitId;                                    // 限制Id
    private int mLimitType;                                  // 限制类型

    private int mTicketId;                                   // 门票Id
    private ShopInfo mTicketInfo;                            // 门票信息
    
    // 获取二手属性
    private int mUnlockStars;                                // 解锁关卡星数 
    private bool bIsSkillPointObtained;                      // 技能点是否已领取, 包括首次领取   
    private bool bIsSkillPointObtainedByPlay;                // 技能点是否是通过比赛领取, 破纪录，比赛结束，星级领取过

    protected float mRecordTime;                             // 挑战记录, 依赖玩家Id + 关卡Id
    protected int mFailTime;                                 // 失败次数, 依赖玩家Id + 关卡Id

    private EntityRecord myRecord;

    public LevelInfo()
    {
    }

    /// <summary>
    /// A null limitId leaves LimitId at 0, and only isReverse == 1 makes the race reverse. Stored
    /// progress is loaded from PlayerPrefs here, so it reflects the saved values at construction
    /// time.
    /// </summary>
    public LevelInfo(int id, int gid, int chapterId, int raceType, int trackId, float difficulty,
        int isReverse, int roundAmount, int tickitId, int limitType, int? limitId, float timeLimitPass3Stars,
        float timeLimitPass2Stars, float timeLimitPass1Star, int firstPassRewardCoin, int rewardCoin3Stars,
        int rewardCoin2Stars, int rewardCoin1Star, int recordRewardCoin, int playRewardCoin, int firstPassRewardSkillPoint,
        int rewardSkillPoint3Stars, int rewardSkillPoint2Stars, int rewardSkillPoint1Star, int recordRewardSkillPoint,
        int playRewardSkillPoint)
    {
        mId = id;
        mGID = gid;

        mChapterId = chapterId;
        mRaceTypeId = raceType;
        mTrackId = trackId;
        mRoundAmount = roundAmount;
        bIsReverse = isReverse == 1;

        mLimitType = limitType;
        if (limitId.HasValue)
            mLimitId = limitId.Value;

        mTicketId = tickitId;

        mPassLimit = new float[3];
        mPassLimit[0] = timeLimitPass3Stars;
        mPassLimit[1] = timeLimitPass2Stars;
        mPassLimit[2] = timeLimitPass1Star;

        mFirstPassRewardCoin = firstPassRewardCoin;
        mRecordRewardCoin = recordRewardCoin;
        mPlayRewardCoin = playRewardCoin;
        mStarRewordCoin = new int[3];
        mStarRewordCoin[0] = rewardCoin3Stars;
        mStarRewordCoin[1] = rewardCoin2Stars;
        mStarRewordCoin[2] = rewardCoin1Star;

        mFirstPassRewardSkillPoint = firstPassRewardSkillPoint;
        mRecordRewardSkillPoint = recordRewardSkillPoint;
        mPlayRewardSkillPoint = playRewardSkillPoint;
        mStarRewardSkillPoint = new int[3];
        mStarRewardSkillPoint[0] = rewardSkillPoint3Stars;
        mStarRewardSkillPoint[1] = rewardSkillPoint2Stars;
        mStarRewardSkillPoint[2] = rewardSkillPoint1Star;


        mUnlockStars = PlayerPrefs.GetInt(LEVEL_UNLOCK_STARS + mId, 0);
        // -1 marks a level with no record time yet.
        mRecordTime = PlayerPrefs.GetFloat(LEVEL_RECORD_TIME + mId, -1);
        bIsSkillPointObtained = PlayerPrefs.GetInt(LEVEL_SKILL_POINT_OBTAINED + mId, 0) == 1;
        bIsSkillPointObtainedByPlay = PlayerPrefs.GetInt(LEVEL_SKILL_POINT_OBTAINED_BY_PLAY + mId, 0) == 1;
        mFailTime = PlayerPrefs.GetInt(LEVEL_FAIL_TIMES + mId, 0);
    }

    // 获取解锁星
    public virtual int UnlockStars
    {
        get
        {
            return mUnlockStars;
        }

        set
        {
            // Stars can only rise; a lower or equal value is neither kept nor saved.
            if (value > mUnlockStars)
            {
                mUnlockStars = value;
                PlayerPrefs.SetInt(LEVEL_UNLOCK_STARS + mId, mUnlockStars);
            }
        }
    }

    // 技能点记录是否已给
    public virtual bool IsSkillPointObtained
    {
        get
        {
            return bIsSkillPointObtained;
        }

        set
        {
            // Setting false is ignored, so once the flag is saved as obtained it stays set.
            if (value)
            {
                PlayerPrefs.SetInt(LEVEL_SKILL_POINT_OBTAINED + mId, 1);
                bIsSkillPointObtained = value;
            }
        }
    }

    // 技能点记录是否通过比赛获得
    public virtual bool IsSkillPointObtainedByPlay
    {
        get
        {
            return bIsSkillPointObtainedByPlay;
        }

        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(LEVEL_SKILL_POINT_OBTAINED_BY_PLAY + mId, 1);
                bIsSkillPointObtainedByPlay = value;
            }
        }
    }

    public int Id
    {
        get { return mId; }
    }
    public int GID
    {
        get { return mGID; }
    }

    public int ChapterId
    {
        get { return mChapterId; }
    }

    public TrackInfo TrackInfo
    {
        get { return TrackInfoData.datas[mTrackId]; }
    }

    public ModeInfo RaceType
    {
        get { return ModeInfoData.datas[mRaceTypeId]; }
    }

    public int RoundAmount
    {
        get { return mRoundAmount; }
    }

    public float[] TimeLimitPassStandard
    {
        get { return mPassLimit; }

    }

    public int FirstPassRewardCoin
    {
        get { return mFirstPassRewardCoin; }
    }

    public int RecordRewardCoin
    {
        get { return mRecordRewardCoin; }
    }

    public int PlayRewardCoin
    {
        get { return mPlayRewardCoin; }
    }

    public int[] StarRewardCoin
    {
        get { return mStarRewordCoin; }
    }

    // 技能点奖励
    public int FirstPassRewardSkilPoint
    {
        get { return mFirstPassRewardSkillPoint; }
    }

    public int RecordRewardSkillPoint
    {
        get { return mRecordRewardSkillPoint; }
    }

    public int PlayRewardSkillPoint
    {
        get { return mPlayRewardSkillPoint; }
    }

    public int[] StarRewardSkillPoint
    {
        get { return mStarRewardSkillPoint; }
    }

    public ShopInfo TicketInfo
    {
        get
        {
            // Re-read from ShopInfoData on each access.
            mTicketInfo = ShopInfoData.datas[mTicketId];

            // For chapter 9 the name and description are formatted with the archive name at index
            // mId - 54 + 1, e.g. Id 60 uses archive 7.
            if (mChapterId == 9)
            {
                int ArchiveIndex = mId - 54 + 1;
                mTicketInfo.BuyInfo.Name = string.Format(i18n.GetString(mTicketInfo.GoodNameId), ArchiveInfoData
                    .datas[ArchiveIndex].ArchiveName);
                mTicketInfo.BuyInfo.Desc = string.Format(i18n.GetString(mTicketInfo.HintId), ArchiveInfoData
                    .datas[ArchiveIndex].ArchiveName);
            }

            return mTicketInfo;
        }
    }

    public LimitInfo LimitType
    {
        get { return LimitInfoData.datas[mLimitType]; }
    }

    public int LimitId
    {
        get { return mLimitId; }
    }

    public bool IsReverse
    {
        get { return bIsReverse; }
    }

    public int FailTimes
    {
        get { return mFailTime; }
    }

    // 获取目前最多可获得的金币
    public int CurrentMostCoin
    {
        get
        {
            // Chapter 9 levels give no coins here.
            if (ChapterId == 9) return 0;

            // Before any star is unlocked, the first-pass coins are added to the 3-star and record
            // coins, e.g. 50 + 20 + 100 = 170; afterwards the result is 70.
            return UnlockStars == 0 ? StarRewardCoin[0] + RecordRewardCoin + FirstPassRewardCoin : StarRewardCoin[0] + RecordRewardCoin;
        }
    }

    public int CurrentMostSkillPoint
    {
        get
        {
            if (ChapterId == 9)
            {
                // Chapter 9 gives the archive's skill points only while its index, Id - 54 + 1, is
                // above the current archivement Id; otherwise it gives 0.
                if (Id - 54 + 1 <= ArchiveInfoManager.GetCurrentArchivement().Id)
                    return 0;
                else
                    return ArchiveInfoData.datas[Id - 54 + 1].SkillPoint;
            }

            // The first-pass points count only while no star is unlocked and the skill points have
            // not been marked obtained.
            return UnlockStars == 0 && !IsSkillPointObtained
                ? StarRewardSkillPoint[0] + RecordRewardSkillPoint + FirstPassRewardSkilPoint
                : StarRewardSkillPoint[0] + RecordRewardSkillPoint;
        }
    }

    public float RecordTime
    {
        get { return mRecordTime; }
        set
        {
            // Reads as (lower, positive and an existing record) or no record yet. Example: with
            // 40.5 stored, 38.2 is saved but 41 and 0 are not; with -1 stored, any value, even 0,
            // is saved.
            if (value < mRecordTime && value > 0 && mRecordTime > 0 || mRecordTime == -1)
            {
                mRecordTime = value;
                PlayerPrefs.SetFloat(LEVEL_RECORD_TIME + mId, mRecordTime);
            }
        }
    }

    /// <summary>
    /// 记录失败
    /// <summary>
    public void Fail()
    {
        // Each failure is saved immediately under the Id-keyed fail-times key.
        mFailTime++;
        PlayerPrefs.SetInt(LEVEL_FAIL_TIMES + mId, mFailTime);

    }

    public void SaveRecord(RaceRegister hero)
    {
        // Marks the level as pending upload; UploadSuccess clears this flag when the server status
        // is 0 or less.
        SetProperty(PROPERTY_UPLOAD, 1);
        SetProperty(PROPERTY_CARID, hero.vehicle.carInfo.GID);
        SetProperty(PROPERTY_CRASHCOUNT, hero.TotalCrashRoadCount);
        SetProperty(PROPERTY_N2OCOUNT, hero.TotalN2OFireCount);
    }

    public EntityRecord GetRecord()
    {
        if (myRecord == null)
            myRecord = new EntityRecord();

        // A stored id of 0 means none was saved, so it is sent as null.
        myRecord.id = GetProperty(PROPERTY_RECORDID);
        if (myRecord.id == 0) myRecord.id = null;

        myRecord.uid = OnlineSettings.GetIntProperty("OL_USERID");
        // levelId is the GID, which UploadSuccess uses to address the same GID-keyed entries.
        myRecord.levelId = GID;
        myRecord.cid = GetProperty(PROPERTY_CARID);
        if (myRecord.cid == 0) myRecord.cid = null;
        // The time is sent as whole hundredths: 12.3456 rounds to 12.35 and then to 1235, and a
        // missing record of -1 becomes -100.
        myRecord.t = (int)System.Math.Round(System.Math.Round(RecordTime, 2) * 100);
        myRecord.n2o = GetProperty(PROPERTY_N2OCOUNT);
        myRecord.crash = GetProperty(PROPERTY_CRASHCOUNT);

        return myRecord;
    }

    private int GetProperty(string name)
    {
        return GetProperty(name, mGID);
    }

    private static int GetProperty(string name, int append)
    {

        return PlayerPrefs.GetInt(name + append, 0);
    }

    private void SetProperty(string name, int v)
    {
        SetProperty(name, mGID, v);
    }

    private static void SetProperty(string name, int append, int v)
    {
        PlayerPrefs.SetInt(name + append, v);
    }

    /// <summary>
    /// Works from the record alone: raceId and status are saved under record.levelId when present,
    /// and a status of 0 or less ends the pending upload.
    /// </summary>
    public static void UploadSuccess(EntityRecord record, ResponseRecordUpdate response)
    {
        if (response.raceId.HasValue)
            SetProperty(PROPERTY_RECORDID, record.levelId.Value, response.raceId.Value);
        if (response.status.HasValue)
            SetProperty(PROPERTY_STATUS, record.levelId.Value, response.status.Value);

        if (response.status.HasValue && response.status.Value <= 0)
            SetProperty(PROPERTY_UPLOAD, record.levelId.Value, 0);
    }

    /// <summary>
    /// A saved status of -1 from UploadSuccess counts as black; when no status is saved, the read
    /// gives 0.
    /// </summary>
    public bool IsBlack()
    {
        return GetProperty(PROPERTY_STATUS) == -1;
    }

    /// <summary>
    /// True from SaveRecord until an upload response arrives with a status of 0 or less.
    /// </summary>
    public bool NeedUploaded()
    {
        return GetProperty(PROPERTY_UPLOAD) == 1;
    }
}
