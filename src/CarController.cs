/*
 * Runs the car selection screen. Create builds one shared instance from a prefab, or reuses it.
 * The view's buttons drive handlers here that change the current car in CarInfoManager, start
 * purchases or upgrades through CarInfo, and refresh the view from their success callbacks. Create
 * calls Init right after Instantiate, so Init runs after Awake has set carView but before Start
 * registers the controller and passes both controllers to the view. The static entry value decides
 * how a race starts and where Back leads.
 */
using UnityEngine;
public class CarController:AbstractController
{
    private CarView carView;
	public enum EntryEnum
	{
		main = 0,
		level = 1,
		exam = 2,
		result = 3,
		awardrank = 4
	}
	// switch between different entry
	public static int entry ;
	
	private CommonController commonController;

	private bool bIsStart = false;
	/// <summary>
	/// Set only by Create; once set, later Create calls reuse this object instead of loading the
	/// prefab again.
	/// </summary>
	private static CarController instance;

	private void Awake ()
	{
		carView = GetComponent<CarView>();
		carView.delSelectPrev = new UIEventListener.VoidDelegate(SelectPrev);
		carView.delSelectNext = new UIEventListener.VoidDelegate(SelectNext);
		carView.delBuyCar = new UIEventListener.VoidDelegate(BuyCar);
		carView.delChangePaint = new UIEventListener.VoidDelegate(ChangePaint);
		carView.delUpgrade = new UIEventListener.VoidDelegate(Upgrade);
		carView.delStartGame = new UIEventListener.VoidDelegate(StartGame);
		carView.delGotoLevelView = new UIEventListener.VoidDelegate(GotoLevelView);
		carView.delBack= new UIEventListener.VoidDelegate(Back);
	}
	private void Start()
	{
		PushView(this);
		carView.SetNeededController(this,commonController);
		// Only level and exam entries call UMengConstant.CheckFirstIntoCar; main, result and
		// award-rank entries skip it.
		if (entry == (int)EntryEnum.level || entry == (int)EntryEnum.exam) {
			UMengConstant.CheckFirstIntoCar();
		}
		if (commonController!=null) {
			commonController.EnableView();
		}
	}

	/// <summary>
	/// Steps one car back and redraws. A car that is both recommended and still locked also opens
	/// the recommendation panel. SelectNext does the same with a step of +1.
	/// </summary>
	public void SelectPrev(GameObject button)
	{
		CarInfoManager.ChangeCar(-1);		
		carView.UpdateCar();
        carView.SetBtnForPaint();
		if (CarInfoManager.GetCurrentCarInfo().IsRecommend == 1 && CarInfoManager.GetCurrentCarInfo().IsLocked) {
			carView.showRecommend ();
		}
	}
	public void SelectNext(GameObject button)
	{
		CarInfoManager.ChangeCar(1);
		carView.UpdateCar();
        carView.SetBtnForPaint();
		if (CarInfoManager.GetCurrentCarInfo().IsRecommend == 1 && CarInfoManager.GetCurrentCarInfo().IsLocked) {
			carView.showRecommend ();
		}
	}
	/// <summary>
	/// Recommended cars are never bought here and only reopen the recommendation panel. Other cars
	/// start an unlock purchase, and CarInfo ignores it while another purchase on that car is
	/// pending.
	/// </summary>
	public void BuyCar(GameObject button)
	{
		if (CarInfoManager.GetCurrentCarInfo().IsRecommend == 1) {
			carView.showRecommend();	
		} else {
			CarInfoManager.GetCurrentCarInfo().UnlockCar(this, new UIEventListener.VoidDelegate(BuyCarSuccess));
		} 
	}
	private void UpgradeMaxSpeed(GameObject obj)
	{
		CarInfoManager.GetCurrentCarInfo().UpgradeCarMaxSpeed(this, new UIEventListener.VoidDelegate(BuyCarSuccess));
	}
	private void UpgradeAccele(GameObject obj)
	{
		CarInfoManager.GetCurrentCarInfo().UpgradeCarAccele(this, new UIEventListener.VoidDelegate(BuyCarSuccess));
	}
    /// <summary>
    /// A locked car only gets a toast with localized string 104. An owned car runs the combined
    /// upgrade, which calls UpgradeSuccess when it succeeds.
    /// </summary>
    public void Upgrade(GameObject obj)
    {
        if (CarInfoManager.GetCurrentCarInfo().IsLocked)
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(104));
        }
        else
        {
            CarInfoManager.GetCurrentCarInfo().UpgradeCar(this, new UIEventListener.VoidDelegate(UpgradeSuccess));
        }
    }
	/// <summary>
	/// CarInfo has already saved the car as unlocked when this runs, so UpdateCarInfo shows the new
	/// state and the upgrade highlight appears for the newly owned car.
	/// </summary>
	public void BuyCarSuccess(GameObject obj)
	{
		carView.titleBar.UpdateData(null);
        carView.upgradeHighLight.SetActive(true);
        carView.UpdateCarInfo();
		commonController.EnableView();
	}
	private void CloseDialog(GameObject obj)
	{
		ComponentConstant.RemoveDialog();
	}
	
	public void ChangePaint(GameObject button)
	{
		carView.Show4Paint();
	}
	
    /// <summary>
    /// Same refresh as BuyCarSuccess, but it plays the upgrade sound and leaves the upgrade
    /// highlight as it is.
    /// </summary>
    public void UpgradeSuccess(GameObject obj)
    {
        AudioUtil.PlaySoundEffect(carView.soundUpgrade);
        carView.titleBar.UpdateData(null);
        carView.UpdateCarInfo();
        commonController.EnableView();
    }
	/// <summary>
	/// In award-rank mode the paint is settled and the scene is replaced at once, skipping the
	/// view's limit check and the exam branch. Otherwise, when CheckLimit returns true, the view
	/// switches cars through ChangeToLimitCar and no race starts.
	/// </summary>
	public void StartGame(GameObject button)
	{
		if (SceneConstant.isAwardRank) {
			if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked && CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint == -1) {
				CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
				carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
			}
			if (CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint != -1) {
				CarInfoManager.GetCurrentCarInfo().ChangePaint(CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint);
				carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetTrialPaint());
			}
			AudioUtil.PlaySoundEffect(carView.soundContinue);
			UMengConstant.CheckFirstClickLoading();
			SceneConstant.ReplaceScene(this, 1, 0);
		}else{
			if (carView.CheckLimit()) {
				carView.ChangeToLimitCar (null);
			} else {
				StartGameInvoke ();
			}
		}
	}
	/// <summary>
	/// A locked selected paint with no trial (CurrentTrialPaint -1) falls back to paint 0, and a
	/// trial paint becomes the selected one. With paint 3 locked and trial -1 the car gets paint 0;
	/// with trial 2 it gets ChangePaint(2) and shows PaintArray[2].
	/// </summary>
	protected void StartGameInvoke()
	{
		if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked && CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint == -1) {
			CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
			carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
		}
		if (CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint != -1) {
			CarInfoManager.GetCurrentCarInfo().ChangePaint(CarInfoManager.GetCurrentCarInfo().CurrentTrialPaint);
			carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetTrialPaint());
		}
		AudioUtil.PlaySoundEffect(carView.soundContinue);
		UMengConstant.CheckFirstClickLoading();
		// Exam entries start the race here. The racer count is the level's AI cars plus the
		// player, so 3 AI entries give 4.
		if (entry == (int)EntryEnum.exam)
        {
            LevelInfo levelInfo = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
            AIInfo[] aiInfoArray = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
            VehicleInfo playerVehicle = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
            RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, playerVehicle), playerVehicle, aiInfoArray.Length + 1, true);
        }
        else {
			SceneConstant.ReplaceScene(this, 1, 0);
		}
	}
	/// <summary>
	/// When AdController.IsOver is 1, it is cleared and the current car is kept in
	/// AdController.nowCar. The screen then jumps to GetCarId's car and shows its recommendation,
	/// but -1 and 0 are skipped. A failed-result entry hides the car model before the redraw.
	/// </summary>
	public void Init(CommonController controller) {
		this.commonController = controller;
		if (AdController.IsOver == 1) {
			AdController.IsOver =0;
			int carid = GetCarId();
			if (carid > 0 && carid < 16) {
				AdController.nowCar = CarInfoManager.GetCurrentCarInfo ();
				CarInfoManager.ChangeCarById(carid);
				carView.showRecommend();
			}
		}
		if (commonController) {
			commonController.ShowOperateView();
		}

		carView.carShowWidget=commonController.carShowWidget;

		if (carView.IsResultFailEntry) {
			carView.carShowWidget.carView.SetActive(false);
		}
		carView.UpdateCar();
	}
	// 查找最上一辆已解锁的
	public int GetLockedCarId ()
	{
		// Scans ids 15 down to 0 and returns the highest id whose car is unlocked, or 0 when every
		// car is locked.
		int carid = 0;
		for (int i=15; i>=0; i--) {
			if (!CarInfoManager.GetCarInfoById(i).IsLocked) {
				carid = i;
				break;
			}
		}
		return carid;
	}
	
	//查找推荐车，备用
	public int GetCarId()
	{
		// Stops at the highest unlocked car. Among the locked cars above it, the lowest
		// recommended one wins because later matches overwrite. With cars 0-3 unlocked and cars 5
		// and 9 recommended and locked, it sets 9, then 5, breaks at 3 and returns 5.
		int carid = -1;
		for (int i=15; i>=0; i--) {
			
			if(!CarInfoManager.GetCarInfoById(i).IsLocked)
			{
				break;
			}
			
			if(CarInfoManager.GetCarInfoById(i).IsRecommend == 1 && CarInfoManager.GetCarInfoById(i).IsLocked)
			{
				carid = i;
			}
		}

		return carid;
	}
	/// <summary>
	/// While either shop panel's anchor pixelOffset equals its positionOffSetIn, Back only hides
	/// those panels and stays on this screen.
	/// </summary>
	public override void Back (GameObject button)
	{
		if (carView.titleBar.panelN2OShop.positionOffSetIn
			== ((Component)carView.titleBar.panelN2OShop).gameObject.GetComponent<UIAnchor>().pixelOffset
			|| carView.titleBar.panelCoinShop.positionOffSetIn
			== ((Component)carView.titleBar.panelCoinShop).gameObject.GetComponent<UIAnchor>().pixelOffset) {
			carView.titleBar.HideAllPanels();
		}else{
			// A car not bought is not left as the current car.
			if (CarInfoManager.GetCurrentCarInfo().IsLocked) {
				CarInfoManager.ChangeCarById(GetLockedCarId());
			}
			carView.MoveOut();
			// BackInvoke is called by name 0.1 s later so MoveOut can start first; renaming that
			// method stops this call without a compile error.
			Invoke("BackInvoke",0.1f);
		}
	}
	protected void BackInvoke_()
	{
		Application.LoadLevel("MainScene");
	}

	protected void BackInvoke(){
		// A result entry whose level is in chapter 9 replaces the scene with arguments 1, 2; every
		// other case loads MainScene.
		if (entry == (int)EntryEnum.result) {
			if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9) {
				SceneConstant.ReplaceScene(this, 1, 2);
			}else{
				Application.LoadLevel("MainScene");
			}
		} else {
			Application.LoadLevel("MainScene");
		}
	}
	private void GotoLevelView(GameObject button)
	{
		SceneConstant.ReplaceScene(this, 1, 0);
	}
	/// <summary>
	/// On first use this loads the Prefab/View/ViewCar resource. Later calls re-run Init, resume
	/// the view and reactivate the existing object.
	/// </summary>
	public static void Create(CommonController commonController){
		if (CarController.instance == null) {
			GameObject original = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/View/ViewCar"));
			instance = original.GetComponent<CarController>();
			instance.Init(commonController);
		} else {
			instance.Init(commonController);
			instance.carView.Resume();
			instance.gameObject.SetActive(true);
		}
	}
}
