/*
 * Runs the car-selection screen. It reads the current car from CarInfoManager and fills in the
 * name, class icon, speed and acceleration bars, the paint items and the lock or buy buttons, then
 * shows the model through carShowWidget. Awake copies the static entry into entryCurrent and
 * clears it. Start binds the buttons to delegates the owning controller has already assigned,
 * builds the title from either the award-rank entity or the selected level, and finishes with
 * UpdateCar. Class buttons, the limit button and video unlocks all end in UpdateCar, so that
 * method is the single place where the panels are rebuilt. Separate handlers play video ads that
 * grant coins, nitro, trial paints, a free upgrade held in static fields, or a car unlock earned
 * over several videos.
 */
using UnityEngine;
using System.Collections;

public class CarView : AbstractView
{
    /// <summary>
    /// Compared as ints against entryCurrent. normal is 0 and triggers the first-visit check in
    /// Start. garage points the main button at the level view. resultFailBetterCar reads rmdCarId.
    /// </summary>
    public enum EntryEnum
    {
        normal, garage, test, resultFailUpgrade, resultFailBetterCar
    }

    /// <summary>
    /// Show4Paint sets this flag and Hide4Paint clears it; the setter lets other code override it
    /// directly.
    /// </summary>
    public bool IsPaintView
    {
        get { return isPaintView; }
        set { isPaintView = value; }
    }

    private CommonController commonController;
    private AbstractController controller;

    public GameObject ObjCarUpgrade
    {
        get { return objCarUpgrade; }
        set { objCarUpgrade = value; }
    }

    public GameObject ObjCarEquip
    {
        get { return objCarEquip; }
        set { objCarEquip = value; }
    }

    /// <summary>
    /// Reads entryCurrent, which is fixed in Awake, so it reflects how this instance was opened
    /// even after the static entry is reset.
    /// </summary>
    public bool IsGarageEntry
    {
        get { return entryCurrent == (int)EntryEnum.garage; }
    }

    /// <summary>
    /// True only for resultFailBetterCar, not for resultFailUpgrade.
    /// </summary>
    public bool IsResultFailEntry
    {
        get { return entryCurrent == (int)EntryEnum.resultFailBetterCar; }
    }

    private const int PROGRESS_WIDTH = 138;
    private const int PROGRESS_DURABILITY = 130;

    /// <summary>
    /// Prefixed to the class name to form the class icon sprite name; a class named B, for example,
    /// gives the sprite IconB.
    /// </summary>
    private const string STR_ICON_RANK = "Icon";

    private GameObject objCarUpgrade;
    private GameObject objCarEquip;

    /// <summary>
    /// True while the performance panel is showing. SwitchFunction toggles it, and Start passes its
    /// negation to the switcher, so the switcher starts in the upgrade position.
    /// </summary>
    bool isUpgradeMode = true;
    bool isEquipView = false;
    bool isPaintView = false;
    bool isUpgradeView = false;

    public CarShowWidget carShowWidget;

    public NewTitleBarInfoWidget titleBar;
    public GameObject backCollider;
    public GameObject panSymbol;
    public UISprite imgClass;
    public UILabel labelCarName;

    public GameObject panSwitch;
    public ImageButtonWidget btnPrev;
    public ImageButtonWidget btnNext;
    public GameObject imgLock;
    public LabelButtonWidget btnUnlockCarCoin;
    public LabelButtonWidget btnUnlockCarRMB;
    public LabelButtonWidget btnUnlockVideo;

    public GameObject panMain;
    public DrawerAnimationWidget panPerformance;
    public UILabel labelMaxspeed;
    public LabelButtonWidget[] progressMaxspeed;
    public UILabel labelRealMaxSpeed;
    public UILabel labelRealMaxMaxSpeed;
    public UILabel labelAccele;
    public LabelButtonWidget[] progressAccele;
    public UILabel labelRealAccele;
    public UILabel labelRealMaxAccele;
    public LabelButtonWidget btnFunction;

    public SwitcherAnimationWidget switchPaintAndUpgrade;
    public DrawerAnimationWidget panChangePaint;
    public DrawerAnimationWidget panChangePaintController;
    public GameObject containerItemPaint;
    public LabelButtonWidget btnUnlockAllPaint;
    public UILabel labelUnlock;
    public GameObject imgBuyCar;
    public LabelButtonWidget btnMain;
    public LabelButtonWidget btnUpgrade;
    public GameObject upgradeHighLight;
    public GameObject textMax;
    public LabelButtonWidget btnSuperGift;

    public AudioClip soundUpgrade;
    public AudioClip soundContinue;
    public AudioClip soundSwitch;

    public GameObject circleInside;
    public GameObject circleMiddle;

    public UISprite spritePaint;
    public UISprite spritePaintDisable;
    public UISprite spriteUpgrade;
    public UISprite spriteUpgradeDisable;

    /// <summary>
    /// The owning controller must assign these before Start. Start and ShowCarLocked bind them to
    /// buttons, and SelectPrev, SelectNext and RealStart invoke them directly with null.
    /// </summary>
    public UIEventListener.VoidDelegate delSelectPrev;
    public UIEventListener.VoidDelegate delSelectNext;
    public UIEventListener.VoidDelegate delBuyCar;
    public UIEventListener.VoidDelegate delTestDirve;
    public UIEventListener.VoidDelegate delChangePaint;
    public UIEventListener.VoidDelegate delUnlockAllPaint;
    public UIEventListener.VoidDelegate delSwitchPaint;
    public UIEventListener.VoidDelegate delUpgrade;
    public UIEventListener.VoidDelegate delContinue;
    public UIEventListener.VoidDelegate delStartGame;
    public UIEventListener.VoidDelegate delGotoLevelView;
    public UIEventListener.VoidDelegate delBack;

    /// <summary>
    /// A snapshot of the static entry taken in Awake, so later writes to entry do not change how
    /// this instance behaves.
    /// </summary>
    int entryCurrent;
    /// <summary>
    /// Set by callers before the view is created. Awake consumes it and resets it to 0, so the next
    /// instance defaults to normal unless a caller sets it again.
    /// </summary>
    public static int entry = 0;
    /// <summary>
    /// Read in Start only for resultFailBetterCar. A value of -1 highlights the upgrade button; any
    /// other value is a car id to switch to.
    /// </summary>
    public static int rmdCarId = 0;

    /// <summary>
    /// Makes the award-rank fee toast in Update fire once. Start clears this flag when entering an
    /// award rank.
    /// </summary>
    bool hasDeductFee = false;

    /// <summary>
    /// Played forward in StartSuccess just before the delayed game start.
    /// </summary>
    public TweenPosition car;


    #region Freeupgrade
    public GameObject rewardpopup;
    public GameObject FreeUpgradepanel;
    public string UpgradeDescribe;
    public string AddcoinDescribe;
    public string TrialPaintDescribe;
    public GameObject BtnVideoForPaint;
    public GameObject poppush;
    #endregion

    #region GarageView
    CarInfo limitCarInfo;
    CarInfo giftCarInfo;

    /// <summary>
    /// Awake runs before Start, so entryCurrent is already fixed when Start branches on it.
    /// </summary>
    void Awake()
    {
        rewardpopup.SetActive(false);
        // Copying and then zeroing the static means one assignment to entry affects exactly one
        // instance of the view.
        entryCurrent = entry;
        entry = 0;
        // The paint and upgrade switch sprites take their names from localized strings, so each
        // language can use its own art.
        spritePaint.spriteName = i18n.GetString(633);
        spritePaintDisable.spriteName = i18n.GetString(632);
        spriteUpgrade.spriteName = i18n.GetString(635);
        spriteUpgradeDisable.spriteName = i18n.GetString(634);
    }

    void Update()
    {
        // Rotation is scaled by deltaTime, so the inner circle turns 40 degrees per second and the
        // middle circle turns 36 degrees per second the other way, whatever the frame rate. At 30
        // fps the inner ring turns about 1.33 degrees per frame.
        Transform transform = circleInside.transform;
        transform.localEulerAngles += new Vector3(0, 0, 40 * Time.deltaTime);
        Transform transform1 = circleMiddle.transform;
        transform1.localEulerAngles -= new Vector3(0, 0, 36 * Time.deltaTime);

        // The flag is set before the free-match check, so the cost toast appears at most once per
        // award-rank entry rather than every frame, and not at all when the match is free.
        if (SceneConstant.isAwardRank && !hasDeductFee)
        {
            hasDeductFee = true;
            if (!AwardRankManager.CurrentEntity.isMatchFree())
            {
                ToastWidget.Toast(string.Format(i18n.GetString(195), AwardRankManager.CurrentEntity.costValue.Value));
            }
        }
    }

    public void Resume()
    {
        titleBar.UpdateData();
    }

    /// <summary>
    /// Hides the upgrade highlight and the buy-car marker that a result-fail entry may have shown,
    /// then lets the controller switch cars.
    /// </summary>
    void SelectPrev(GameObject btn)
    {
        upgradeHighLight.SetActive(false);
        imgBuyCar.SetActive(false);
        delSelectPrev(null);
    }

    void SelectNext(GameObject btn)
    {
        upgradeHighLight.SetActive(false);
        imgBuyCar.SetActive(false);
        delSelectNext(null);
    }

    void Start()
    {
        ParticleConstant.ShowEffectItemLight(textMax.gameObject, textMax.GetComponent<UIWidget>());

        // Tapping the background collider calls the controller's paint-switch delegate.
        UIEventListener.Get(backCollider).onClick = delSwitchPaint;
        btnPrev.SetDelegate(SelectPrev);
        btnNext.SetDelegate(SelectNext);
        
        // Both arrow tweens have their from and to points scaled by the screen ratios, so the
        // bounce covers the same share of the screen at any resolution. For example, a from of
        // (100,0,0) with ratioWidth 1.5 becomes (150,0,0).
        TweenPosition tp = btnPrev.GetComponentInChildren<TweenPosition>();
        tp.from = Vector3.Scale(tp.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        tp.to = Vector3.Scale(tp.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        TweenPosition tp1 = btnNext.GetComponentInChildren<TweenPosition>();
        tp1.from = Vector3.Scale(tp1.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        tp1.to = Vector3.Scale(tp1.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

        btnUpgrade.SetDelegate(delUpgrade);
        btnFunction.SetDelegate(SwitchFunction);
        // Equivalent to Init(false) on the first Start, because isUpgradeMode starts true.
        switchPaintAndUpgrade.Init(!isUpgradeMode);
        btnUnlockAllPaint.SetDelegate(delUnlockAllPaint);
        titleBar.btnBack.SetDelegate(delBack);
        // Builds the price label for shop entry 52. Currency type 1 shows the amount with a
        // localized currency name. Otherwise the label uses the payment plugin's price word when a
        // product is found, or falls back to Currency divided by 100.
        if (ShopInfoData.datas[52].BuyInfo.TypeCurrency == 1)
        {
            btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), ShopInfoData.datas[52].BuyInfo.Currency.ToString(), i18n.GetString(9)));
        }
        else
        {
            int payPoint = PaymentSettings.GetPayPointFromBuyID(52);
            ProductInfo productInfo = null;
            // A product lookup happens only when a pay point exists, the current pay way matches
            // this one value, and the pay code is not "0000"; otherwise productInfo stays null and
            // the fallback price is used.
            if (payPoint != -1 && Payment.CurrentPayWay == 524288)
            {
                string payCode = (Payment.PayPlugin as PayAnd_Intouch).GetPayCode(payPoint);
                if (!payCode.Equals("0000"))
                {
                    productInfo = ProductInfoManager.GetInstance().GetProduct(payCode);
                }
            }

            if (productInfo == null)
            {
                if (Payment.CurrentPayWay == 524288)
                {
                    // Currency is held in hundredths, so a stored 600 is displayed as 6.
                    btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), string.Format(i18n.GetString(496), ((float)ShopInfoData.datas[52].BuyInfo.Currency / 100).ToString()), string.Empty));
                }
                else
                {
                    btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), string.Format(i18n.GetString(496), ((float)ShopInfoData.datas[52].BuyInfo.Currency / 100).ToString()), string.Empty));
                }
            }
            else
            {
                btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), string.Format(i18n.GetString(496), productInfo.PriceWord), string.Empty));
            }
        }
        // Hidden once every paint is unlocked, so the button cannot be used for a purchase that
        // has nothing left to unlock.
        if (PaintInfoManager.IsAllPaintUnlocked()) btnUnlockAllPaint.gameObject.SetActive(false);
        // This binding replaces the one made earlier, so a tap goes through UnlockAllPaint, which
        // passes UnlockAllPaintSuccess as the completion callback.
        btnUnlockAllPaint.SetDelegate(UnlockAllPaint);
        labelUnlock.text = i18n.GetString(7);
        btnMain.SetDelegate(delStartGame);

        #region GarageView
        // A garage entry has no level limit to show, so it only binds the class buttons and
        // selects level 0.
        if (entryCurrent == (int)EntryEnum.garage)
        {
            titleBar.SetChangeClass(ChangeCarClassTypeC, ChangeCarClassTypeB, ChangeCarClassTypeA, ChangeCarClassTypeS);
            LevelInfoManager.SetSelectedLevelInfo(0);
        }
        else
        {
            string title = string.Empty;
            string state = string.Empty;
            // Award-rank branch: the state line names the required car for limit types 1, 3 and 5,
            // or the required class for types 2, 4 and 6. Type 0 uses a fixed string, and any
            // other id leaves the state empty.
            if (SceneConstant.isAwardRank)
            {
                hasDeductFee = false;
                title = AwardRankManager.CurrentEntity.name;
                switch (AwardRankManager.CurrentEntity.GetLimitTypeId())
                {
                    case 0:
                        state = i18n.GetString(381);
                        break;
                    case 1:
                        state = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
                        break;
                    case 3:
                        state = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
                        break;
                    case 2:
                        state = string.Format(i18n.GetString(100), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
                        break;
                    case 4:
                        state = string.Format(i18n.GetString(102), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
                        break;
                    case 5:
                        state = string.Format(i18n.GetString(106), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
                        // Limit type 5 hides both arrow buttons, leaving only the class buttons
                        // and the title's limit button for switching cars.
                        btnNext.gameObject.SetActive(false);
                        btnPrev.gameObject.SetActive(false);
                        break;
                    case 6:
                        state = string.Format(i18n.GetString(105), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName);
                        break;
                }
                titleBar.SetStateDoubleLine(title, state);
                // Tapping the double-line title jumps straight to a car that satisfies the limit.
                titleBar.btnDoubleLine.SetDelegate(ChangeToLimitCar);
            }
            else
            {
                // The level number within a chapter is Id % 6 + 1, so Id 13 shows as level 2. The
                // chapter is ChapterId + 1.
                title = string.Format(i18n.GetString(79), LevelInfoManager.GetSelectedLevelInfo().ChapterId + 1, LevelInfoManager.GetSelectedLevelInfo().Id % 6 + 1, LevelInfoManager.GetSelectedLevelInfo().TrackInfo.TrackName + " " + LevelInfoManager.GetSelectedLevelInfo().RaceType.ModeName);
                // Chapter 9 is the exam chapter. Its title is the position within that chapter, so
                // if the first exam level has Id 54, then Id 56 shows as L-3.
                if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
                {
                    title = "L-" + (LevelInfoManager.GetSelectedLevelInfo().Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1) + " " + i18n.GetString(383);
                }
                // The limit hint is the default state text; limit types 1 to 4 replace it with a
                // formatted car or class requirement.
                state = LevelInfoManager.GetSelectedLevelInfo().LimitType.Hint;
                switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
                {
                    case 1:
                        state = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
                        break;
                    case 3:
                        state = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
                        // Limit type 3 requires one exact car, so the selection is switched to it
                        // before the view first draws.
                        CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                        break;
                    case 2:
                        state = string.Format(i18n.GetString(100), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
                        break;
                    case 4:
                        state = string.Format(i18n.GetString(102), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
                        // The class switch happens only when the current class id is below the
                        // limit. The class index is passed as 3 - LimitId, so a LimitId of 2 calls
                        // ChangeCarByClassId(1).
                        if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
                        {
                            CarInfoManager.ChangeCarByClassId(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
                        }
                        break;
                }
                titleBar.SetStateDoubleLine(title, state);
                titleBar.btnDoubleLine.SetDelegate(ChangeToLimitCar);
            }
        }
        // Runs for every entry, so the garage branch's identical binding is simply repeated.
        titleBar.SetChangeClass(ChangeCarClassTypeC, ChangeCarClassTypeB, ChangeCarClassTypeA, ChangeCarClassTypeS);
        LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();

        // Entry 0 is normal.
        if (entryCurrent == 0)
        {
            UMengConstant.CheckFirstIntoCar();
        }
        else if (entryCurrent == (int)EntryEnum.resultFailBetterCar)
        {
            // A value of -1 means no better car was recommended, so the upgrade button is
            // highlighted instead. Any other value switches to that car and shows the buy marker.
            if (rmdCarId == -1)
            {
                upgradeHighLight.SetActive(true);
                Debug.Log("resultFailUpgrade");
            }
            else
            {
                imgBuyCar.SetActive(true);
                CarInfoManager.ChangeCarById(rmdCarId);
            }
        }

        // Called last so the panels reflect any car change made by the limit or recommendation
        // logic above.
        UpdateCar();
        #endregion
    }

    /// <summary>
    /// Returns true only when CarController.entry is 2 and the current car breaks the level limit.
    /// Type 3 needs the exact LimitId car, and type 4 needs a class id of at least LimitId. For
    /// example, LimitId 2 with class id 1 returns true. All other limit types return false.
    /// </summary>
    public bool CheckLimit()
    {
        if (CarController.entry != 2)
        {
            return false;
        }

        bool hasLimited = false;
        switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
        {
            case 3:
                if (CarInfoManager.GetCurrentCarInfo().Id != LevelInfoManager.GetSelectedLevelInfo().LimitId)
                {
                    hasLimited = true;
                }
                break;
            case 4:
                if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
                {
                    hasLimited = true;
                }
                break;
        }
        return hasLimited;
    }

    /// <summary>
    /// In an award rank, this always switches to the fit car regardless of limit type. Otherwise
    /// types 1 and 3 switch to car LimitId, and types 2 and 4 switch by class index 3 - LimitId.
    /// Type 0 and unlisted ids change nothing.
    /// </summary>
    public void ChangeToLimitCar(GameObject obj)
    {
        if (SceneConstant.isAwardRank)
        {
            CarInfoManager.ChangeCarById(CarInfoManager.AwardRankFitCarIndex);
            UpdateCar();
        }
        else
        {
            switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
            {
                case 0:
                    break;
                case 1:
                case 3:
                    CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                    UpdateCar();
                    break;
                case 2:
                case 4:
                    // ChangeCarClassType already calls UpdateCar, so UpdateCar runs twice on this
                    // path.
                    ChangeCarClassType(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
                    UpdateCar();
                    break;
            }
        }
    }

    /// <summary>
    /// The C, B, A and S buttons pass class indexes 0, 1, 2 and 3 to ChangeCarByClassId.
    /// </summary>
    void ChangeCarClassTypeC(GameObject btn)
    {
        ChangeCarClassType(0);
    }

    void ChangeCarClassTypeB(GameObject btn)
    {
        ChangeCarClassType(1);
    }

    void ChangeCarClassTypeA(GameObject btn)
    {
        ChangeCarClassType(2);
    }

    void ChangeCarClassTypeS(GameObject btn)
    {
        ChangeCarClassType(3);
    }

    /// <summary>
    /// After switching class, the panels are rebuilt and then the video paint button is
    /// re-evaluated, because it depends on the new car's paint items.
    /// </summary>
    void ChangeCarClassType(int type)
    {
        CarInfoManager.ChangeCarByClassId(type);
        UpdateCar();
        SetBtnForPaint();
    }

    /// <summary>
    /// The flag is flipped after the branch, so the branch acts on the mode being left: from
    /// upgrade mode it opens the paint panels, and from paint mode it closes them.
    /// </summary>
    void SwitchFunction(GameObject btn)
    {
        UMengConstant.CheckFirstSwitch();
        NGUITools.PlaySound(soundSwitch);
        if (isUpgradeMode)
        {
            ShowPaintPanel();
            switchPaintAndUpgrade.On();
        }
        else
        {
            HidePaintPanel();
            switchPaintAndUpgrade.Off();
        } 
        isUpgradeMode = !isUpgradeMode;
    }

    void ShowPaintPanel()
    {
        panPerformance.Out();
        panChangePaint.In();
        panChangePaintController.In();
    }

    /// <summary>
    /// On leaving paint mode, a locked selection with no trial paint reverts to paint 0, while an
    /// active trial paint is reapplied. The two conditions exclude each other, so at most one of
    /// these blocks runs.
    /// </summary>
    void HidePaintPanel()
    {
        panPerformance.In();
        panChangePaint.Out();
        panChangePaintController.Out();
        
        if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked && CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint==-1)
        {
            CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
            UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
            ResetBuyBtn(null);
		}
        if (CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint != -1)
        {
            CarInfoManager.GetCurrentCarInfo().ChangePaint(CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint);
            UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetTrialPaint());
            ResetBuyBtn(null);
        }
             SetBtnForPaint();
        
    }

    /// <summary>
    /// Clears all four class highlights and then lights one by ClassType.Id: 3 lights btnC, 2
    /// lights btnB, 1 lights btnA and 0 lights btnS. Any other id leaves all four dark.
    /// </summary>
    void ResetState()
    {
        titleBar.btnS.imgFG.gameObject.SetActive(false);
        titleBar.btnA.imgFG.gameObject.SetActive(false);
        titleBar.btnB.imgFG.gameObject.SetActive(false);
        titleBar.btnC.imgFG.gameObject.SetActive(false);

        switch (CarInfoManager.GetCurrentCarInfo().ClassType.Id)
        {
            case 3:
                titleBar.btnC.imgFG.gameObject.SetActive(true);
                break;
            case 2:
                titleBar.btnB.imgFG.gameObject.SetActive(true);
                break;
            case 1:
                titleBar.btnA.imgFG.gameObject.SetActive(true);
                break;
            case 0:
                titleBar.btnS.imgFG.gameObject.SetActive(true);
                break;
        }
    }

    void OnApplicationPause(bool isPause)
    {
        if (!isPause) return;
    }

    #region carInfo

    /// <summary>
    /// Must run before any handler that uses controller or commonController, such as
    /// UnlockAllPaint, the paint item creation in UpdateCarPaintPaenl, Show4Paint and DisableView.
    /// </summary>
    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        this.commonController = commonController;
        this.controller = controller;
        titleBar.SetNeededController(controller, commonController);
        commonController.ResetFieldOfView4OperateView();
    }

    /// <summary>
    /// Resets the class highlight, refreshes every info panel, and then hands the car to
    /// carShowWidget to display.
    /// </summary>
    public void UpdateCar()
    {
        ResetState();
        CarInfo info = CarInfoManager.GetCurrentCarInfo();
        UpdateCarInfo();
        carShowWidget.ShowCar(info);
    }

    public void UpdateCarInfo()
    {
        CarInfo info = CarInfoManager.GetCurrentCarInfo();
        labelCarName.text = info.CarName;
        imgClass.spriteName = STR_ICON_RANK + info.ClassType.ClassTypeName;
        UpdateCarPerformance(info);
        UpdateCarPaintPaenl(info);
        ShowCarLocked(info);
    }

    /// <summary>
    /// A positive UpgradeCarCurrency shows the cost button. Zero or less means the car is fully
    /// upgraded, so the MAX text replaces the button and the upgrade highlight is hidden.
    /// </summary>
    void UpdateCarPerformance(CarInfo info)
    {
        if (info.UpgradeCarCurrency > 0)
        {
            btnUpgrade.imgBG.gameObject.SetActive(true);
            btnUpgrade.imgFG.gameObject.SetActive(true);
            btnUpgrade.label.gameObject.SetActive(true);
            textMax.SetActive(false);
            btnUpgrade.SetLabel(info.UpgradeCarCurrency.ToString());
        }
        else
        {
            textMax.SetActive(true);
            upgradeHighLight.SetActive(false);
            btnUpgrade.imgBG.gameObject.SetActive(false);
            btnUpgrade.imgFG.gameObject.SetActive(false);
            btnUpgrade.label.gameObject.SetActive(false);
        }

        // Five segments are driven by CurrentMaxSpeedLevel for both bars. Segments below the level
        // are filled. The segment at the level shows the gain to the next upgrade, and segments
        // above it are blank. For example, at level 2 with UpgradeInfos[3].MaxSpeed 210 and a
        // current speed of 200, segments 0 and 1 are filled and segment 2 reads +10.
        for (int i = 0; i < 5; i++)
        {
            if (i == info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(false);
                progressAccele[i].imgFG.gameObject.SetActive(false);

                progressMaxspeed[i].label.gameObject.SetActive(true);
                progressAccele[i].label.gameObject.SetActive(true);

                // Reads UpgradeInfos[level + 1], so UpgradeInfos must have at least level + 2
                // entries whenever the level is below 5.
                progressMaxspeed[i].label.text = "+" + (info.UpgradeInfos[i + 1].MaxSpeed - info.CurrentMaxSpeed);
                progressAccele[i].label.text = "+" + (info.UpgradeInfos[i + 1].Accele - info.CurrentAccele);
            }
            if (i < info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(true);
                progressAccele[i].imgFG.gameObject.SetActive(true);

                progressMaxspeed[i].label.gameObject.SetActive(false);
                progressAccele[i].label.gameObject.SetActive(false);
            }
            if (i > info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(false);
                progressAccele[i].imgFG.gameObject.SetActive(false);

                progressMaxspeed[i].label.gameObject.SetActive(false);
                progressAccele[i].label.gameObject.SetActive(false);
            }
        }
        labelMaxspeed.text =i18n.GetString(97);
        labelAccele.text = i18n.GetString(96);

        labelRealMaxSpeed.text =
        info.CurrentMaxSpeed.ToString();
        labelRealAccele.text =
info.CurrentAccele.ToString();

        // The maximum values come from the last UpgradeInfos entry, which is the fully upgraded
        // car.
        labelRealMaxMaxSpeed.text =
info.UpgradeInfos[ info.UpgradeInfos.Length-1 ].MaxSpeed.ToString();
        labelRealMaxAccele.text =
info.UpgradeInfos[info.UpgradeInfos.Length-1].Accele.ToString();

    }

    /// <summary>
    /// Completion callback for the unlock-all purchase. It hides the button and lets each paint
    /// item redraw its lock state.
    /// </summary>
    public void UnlockAllPaintSuccess(GameObject obj)
    {
        btnUnlockAllPaint.gameObject.SetActive(false);
        ItemPaintWidget[] list = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        for (int i = 0; i < list.Length; i++)
        {
            list[i].UpdateInfo();
        }
    }


    void UnlockAllPaint(GameObject obj)
    {
        PaintInfoManager.UnlockAll(controller, UnlockAllPaintSuccess);
    }

    /// <summary>
    /// DestroyImmediate is used because a plain Destroy only takes effect at the end of the frame,
    /// so the GetComponentsInChildren calls in ResetBuyBtn and SetBtnForPaint would still see the
    /// old items.
    /// </summary>
    void UpdateCarPaintPaenl(CarInfo info)
    {
        ItemPaintWidget[] list = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        for (int i = 0; i < list.Length; i++)
        {
            DestroyImmediate(list[i].gameObject);
        }
        for (int i = 0; i < info.PaintArray.Length; i++)
        {
            // Each item gets its index and the total count, plus ChangePaint for selection and
            // ResetBuyBtn for relayout.
            ItemPaintWidget.Create(containerItemPaint, controller, i, info.PaintArray.Length, ChangePaint, ResetBuyBtn);
        }

        // A locked selected paint falls back to the trial paint when one exists, otherwise to
        // paint 0, so the car never keeps a paint it does not own.
        if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
        {
            if (CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint != -1)
            {
                CarInfoManager.GetCurrentCarInfo().ChangePaint(CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint);
            }
            else
            {
                CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
            }
            SetBtnForPaint();
        }
        ResetBuyBtn(null);
    }

    /// <summary>
    /// The video button is hidden first, so a locked car, or a list with no qualifying item, leaves
    /// it hidden. Only the first item whose WidgetCurrency and its Icon are both active in the
    /// hierarchy decides. The button then shows unless the current paint is already the trial
    /// paint.
    /// </summary>
    public void SetBtnForPaint()
    {
        ItemPaintWidget[] list = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();

            BtnVideoForPaint.SetActive(false);
      if(CarInfoManager.GetCurrentCarInfo().IsLocked)
        {
            return;
        }
      
        for (int i = 0; i < list.Length; i++)
        {
            if(list[i].transform.FindChild("WidgetCurrency").gameObject.activeInHierarchy && list[i].transform.Find("WidgetCurrency/Icon").gameObject.activeInHierarchy )
            {
                if(CarInfoManager.GetCurrentCarInfo().GetCurrentPaint() == CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint)
                {
                    break;
                }
                BtnVideoForPaint.SetActive(true);
               break;
            }
           
        }
    }

    public void BtnForPaintOnclick()
    {
        // On video completion the current paint becomes the trial paint, so the SetBtnForPaint
        // call that follows hides the button again.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, delegate
        {
            CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint = CarInfoManager.GetCurrentCarInfo().GetCurrentPaint();
            SetBtnForPaint();
            ToastWidget.Toast(AdController.instance.TrialPaint);
            });

    }

    /// <summary>
    /// The selected index comes from the car unless btn matches one of the items, in which case
    /// that item's position is used. Items before and at the index move back, items after it move
    /// forward, and only the selected item shows a buy button. With 5 items and index 2, items 0 to
    /// 2 move back, item 2 shows its buy button, and items 3 and 4 move forward.
    /// </summary>
    void ResetBuyBtn(GameObject btn)
    {
        ItemPaintWidget[] list = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        int currPaintIndex = CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaintIndex();
        for (int i = 0; i < list.Length; i++)
        {
            list[i].HideBuyBtn();
            if (btn != null && list[i].gameObject == btn)
            {
                currPaintIndex = i;
            }
        }
        for (int i = 0; i < list.Length; i++)
        {
            if (i < currPaintIndex)
            {
                list[i].MoveBack();
            }
            if (i == currPaintIndex)
            {
                list[i].MoveBack();
                list[i].ShowBuyBtn();
            }
            if(i > currPaintIndex)
            {
                list[i].MoveForward();
            }
        }
    }

    /// <summary>
    /// The btn argument is ignored and the car's current selection is read instead, so the paint
    /// item must update the selection before calling this.
    /// </summary>
    void ChangePaint(GameObject btn)
    {
        UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint());
    }

    public void UpdateCarPaint(PaintInfo info)
    {
        Debug.Log("Current Paint Id is : " + info.Id);
        carShowWidget.UpdateCarPaint(info);
    }
    #endregion

    /// <summary>
    /// An exam level (chapter 9) that has not been bought goes through the ticket purchase first.
    /// On success it is marked as bought and then started. On failure nothing happens, because no
    /// fail callback is given.
    /// </summary>
    void StartGame(GameObject btn)
    {
        if (LevelInfoManager.GetSelectedLevelInfo() != null && LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9 && !LevelInfoManager.IsExamBuyed(LevelInfoManager.GetSelectedLevelInfo().Id))
        {
            BuyInfoModel.Buy(LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, controller, delegate(string msg) { LevelInfoManager.SetExamBuyed(LevelInfoManager.GetSelectedLevelInfo().Id); StartSuccess(msg); }, null);

        }
        else
        {
            StartSuccess(null);
        }
    }

    /// <summary>
    /// Plays the car tween and starts the game 0.3 s later. Invoke looks RealStart up by name, so
    /// renaming that method would silently stop the game from starting.
    /// </summary>
    void StartSuccess(string msg)
    {
        car.PlayForward();
        Invoke("RealStart", 0.3f);
       
    }
    protected void RealStart()
    {
        delStartGame(null);
    }

    /// <summary>
    /// For a locked car, the main button and every unlock button call delBuyCar. PharseType 0 shows
    /// a money price. Other types show either video progress for a recommended car (IsRecommend 1)
    /// or a coin price. An unlocked car's main button goes to the level view from the garage and to
    /// StartGame from any other entry.
    /// </summary>
    void ShowCarLocked(CarInfo info)
    {
        if (info.IsLocked)
        {
            btnMain.SetFGImg(i18n.GetString(643));
            btnMain.SetDelegate(delBuyCar);
            btnUnlockVideo.SetDelegate(delBuyCar);
            btnUnlockCarCoin.SetDelegate(delBuyCar);
            btnUnlockCarRMB.SetDelegate(delBuyCar);
            if (info.BuyShopInfo.PharseType.Id == 0)
            {
                btnUnlockCarRMB.gameObject.SetActive(true);
                btnUnlockCarCoin.gameObject.SetActive(false);
                btnUnlockVideo.gameObject.SetActive(false);
                // This uses the same product lookup as the unlock-all button: the plugin's price
                // word when found, otherwise PharseCurrency in hundredths divided by 100.
                int payPoint = PaymentSettings.GetPayPointFromBuyID(info.BuyShopInfo.Id);
                ProductInfo productInfo = null;
                if (payPoint != -1 && Payment.CurrentPayWay == 524288)
                {
                    string payCode = (Payment.PayPlugin as PayAnd_Intouch).GetPayCode(payPoint);
                    if (!payCode.Equals("0000"))
                    {
                        productInfo = ProductInfoManager.GetInstance().GetProduct(payCode);
                    }
                }

                if (productInfo == null)
                {
                    if (Payment.CurrentPayWay != 524288)
                    {
                        btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496), ((float)info.BuyShopInfo.PharseCurrency / 100)) + string.Format(i18n.GetString(458), string.Empty));
                        btnUnlockCarRMB.label.fontSize = 35;
                    }
                    else
                    {
                        btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496), ((float)info.BuyShopInfo.PharseCurrency / 100)) + string.Format(i18n.GetString(458), string.Empty));
                    }
                }
                else
                {
                    btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496), productInfo.PriceWord) + string.Format(i18n.GetString(458), string.Empty));
                    btnUnlockCarRMB.label.fontSize = 35;
                }
            }
            else
            {
                btnUnlockCarRMB.gameObject.SetActive(false);
                btnUnlockCarCoin.gameObject.SetActive(false);
                btnUnlockVideo.gameObject.SetActive(false);
                if (CarInfoManager.GetCurrentCarInfo().IsRecommend==1 )
                {
                    btnUnlockVideo.gameObject.SetActive(true);
                    // Shows the unlock progress as watched/total, for example 2/5.
                    btnUnlockVideo.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = CarInfoManager.GetCurrentCarInfo().Mvideotimes + "/" + CarInfoManager.GetCurrentCarInfo().AllVideoTimes;
                   
                }
                else
                {
                    btnUnlockCarCoin.gameObject.SetActive(true);
                    btnUnlockCarCoin.SetLabel(info.BuyShopInfo.PharseCurrency.ToString());
                }
            }
            imgLock.SetActive(true);
        }
        else
        {
            if (entryCurrent == (int)EntryEnum.garage)
            {
                btnMain.SetFGImg(i18n.GetString(644));
                btnMain.SetDelegate(delGotoLevelView);
            }
            else
            {
                btnMain.SetFGImg(i18n.GetString(642));
                btnMain.SetDelegate(StartGame);
            }
            imgLock.SetActive(false);
        }
    }

    #region Public Methods

    /// <summary>
    /// Enlarges the car view, pushes the main panel 1000 units left and the switch panel 1000 units
    /// right, slides the title bar out, and lowers the back button by the title bar's y offset.
    /// Hide4Paint puts all of these back.
    /// </summary>
    public void Show4Paint()
    {
        commonController.carShowWidget.carShow.ShowMaxView();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
        panSwitch.GetComponent<SwitchWidget>().Pos = new Vector3(1000, 0, 0);
        titleBar.GetComponent<DrawerAnimationWidget>().Out();
        titleBar.btnBack.GetComponent<SwitchWidget>().Pos = new Vector3(titleBar.btnBack.transform.localPosition.x, titleBar.btnBack.transform.localPosition.y - titleBar.GetComponent<SwitchWidget>().PosOffset.y, titleBar.btnBack.transform.localPosition.z);
        isPaintView = true;
    }

    public void Hide4Paint()
    {
        commonController.carShowWidget.carShow.ShowMiddleView();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
        panSwitch.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
        titleBar.GetComponent<DrawerAnimationWidget>().In();
        // The back button returns to its stored PosIn position rather than a recomputed one.
        titleBar.btnBack.GetComponent<SwitchWidget>().Pos = titleBar.btnBack.GetComponent<SwitchWidget>().PosIn;
        isPaintView = false;
    }

	public void DisableView()
	{
		commonController.DisableView ();
	}

	public void EnableView()
	{
		commonController.EnableView ();
	}
    public void MoveIn()
    {

    }

    public void MoveOut()
    {

    }

    #endregion


    #region Freeupgrade

    /// <summary>
    /// Adds 3000 coins after the video, refreshes the coin label, and shows the reward popup.
    /// OnclickBtnFreeCoin_2 grants the same amount but shows a toast instead of the popup.
    /// </summary>
    public void OnclickBtnFreeCoin()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, delegate
        {
            GameSettings.AddCountCoin(3000);
            titleBar.btnCoin.label.text = GameSettings.CountCoin.ToString();

            Addcoin(3000);
        });
    }
    public void OnclickBtnFreeCoin_2()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, delegate
        {
            GameSettings.AddCountCoin(3000);
            titleBar.btnCoin.label.text = GameSettings.CountCoin.ToString();
            ToastWidget.Toast("Get 3000 Coins");
        });
        
    }
    /// <summary>
    /// Adds 2 nitro after the video and refreshes the title bar count.
    /// </summary>
    public void OnclickBtnFreeN20()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, delegate
        {
            GameSettings.AddCountN2O(2);
            titleBar.btnN2O.label.text = GameSettings.CountN2O.ToString();
            ToastWidget.Toast("Get 2 Nitro");
        });
    }
    public void OnclickBtnOK()
    {
        rewardpopup.SetActive(false);
    }
    /// <summary>
    /// Calls the stored fail callback at most once and then clears it, so closing the panel again
    /// does not repeat it.
    /// </summary>
    public void OnclickCloseBtn()
    {
        FreeUpgradepanel.SetActive(false);
        if (mdelAfterFail != null)
        {
            mdelAfterFail(null);
            mdelAfterFail = null;
        }
    }

    /// <summary>
    /// These fields are static and shared by every instance. SetUpgrade fills them before the
    /// free-upgrade panel is used, and they persist until they are overwritten.
    /// </summary>
    static BuyInfo mbuyInfo = null;
    static Constant.VoidStringDelegate mdelAfterSuccess = null;
    static UIEventListener.VoidDelegate mdelAfterFail = null;

    /// <summary>
    /// Must be called before OnclickyesBtn or OnclickCloseBtn. Otherwise those handlers see
    /// whatever an earlier call stored, or null.
    /// </summary>
    public static void SetUpgrade(BuyInfo info, Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFail)
    {
        mbuyInfo = info;
        mdelAfterSuccess = delAfterSuccessNew;
        mdelAfterFail = delAfterFail;
    }

    /// <summary>
    /// After the video, the stored upgrade is granted through the success callback and the car is
    /// flagged with IsfreeUpgrade = 1. The fail callback is cleared first, so closing the panel
    /// does not call it.
    /// </summary>
    public void OnclickyesBtn()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd04, delegate
        {
            if (mdelAfterSuccess != null)
            {
                mdelAfterSuccess(BuyInfoModel.GetItem(mbuyInfo));
            }
            CarInfoManager.GetCurrentCarInfo().IsfreeUpgrade = 1;
            mdelAfterFail = null;
            OnclickCloseBtn();
        });
    }

    /// <summary>
    /// Fills the reward popup by looking up the child objects named describe, count and icon.
    /// Renaming any of them would make FindChild return null and throw here.
    /// </summary>
    public void Addcoin(int num)
    {
        rewardpopup.SetActive(true);
        rewardpopup.transform.FindChild("describe").gameObject.GetComponent<UILabel>().text = string.Empty + AddcoinDescribe;
        rewardpopup.transform.FindChild("count").gameObject.SetActive(true);
        rewardpopup.transform.FindChild("count").gameObject.GetComponent<UILabel>().text = string.Empty + "+"+ num.ToString();

        rewardpopup.transform.FindChild("icon").gameObject.SetActive(true);
        

    }
    #endregion


    #region watchvideo
    /// <summary>
    /// Opens the video-unlock popup with the current progress shown as watched/total.
    /// </summary>
    public void showRecommend()
    {
        poppush.SetActive(true);
        poppush.transform.FindChild("count").GetComponent<UILabel>().text = CarInfoManager.GetCurrentCarInfo().Mvideotimes + "/"
            + CarInfoManager.GetCurrentCarInfo().AllVideoTimes;
    }

    /// <summary>
    /// Each finished video adds one to the count. When the count reaches the total, the car is
    /// unlocked through GetCar; otherwise only the label updates. With a total of 3, the third
    /// video unlocks the car.
    /// </summary>
    public void WatchVideoAddtimes()
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd07, delegate
        {
            CarInfoManager.GetCurrentCarInfo().Mvideotimes++;
            if (CarInfoManager.GetCurrentCarInfo().Mvideotimes >= CarInfoManager.GetCurrentCarInfo().AllVideoTimes)
            {
                StartCoroutine(GetCar());
            }
            else
            {
                poppush.transform.FindChild("count").GetComponent<UILabel>().text = CarInfoManager.GetCurrentCarInfo().Mvideotimes + "/"
                    + CarInfoManager.GetCurrentCarInfo().AllVideoTimes;
            }
        });
    }
    /// <summary>
    /// Waits 0.5 s before unlocking. UpdateCar then rebinds the main button from buying to
    /// starting, and the popup is closed.
    /// </summary>
    IEnumerator GetCar()
    {
        yield return new WaitForSeconds(0.5f);

        CarInfoManager.GetCurrentCarInfo().IsLocked = false;
        UpdateCar();
        poppush.SetActive(false);
        ToastWidget.Toast(AdController.instance.UnLockCar);
    }

    /// <summary>
    /// If the ad controller holds a different car, the selection is switched back to it and the
    /// reference is cleared. UpdateCar runs either way.
    /// </summary>
    public void closeRecommend()
    {
        poppush.SetActive(false);
        if(AdController.nowCar!=null&& AdController.nowCar.Id != CarInfoManager.GetCurrentCarInfo().Id)
        {
            CarInfoManager.ChangeCarById(AdController.nowCar.Id);
            AdController.nowCar = null;
        }
        UpdateCar();
    }
    #endregion

    #endregion
    enum StateEnum
    {
        LockRMB,
        LockCoinRMB,
        Upgrade
    }
}
