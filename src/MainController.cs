/*
 * Drives the main menu. Awake puts handler methods into the MainView on the same object, and the
 * view's own Start later binds them to buttons. Static flags persist across scene loads, so
 * first-visit work (a preview car, an interstitial, background music) runs once and the daily
 * sign-in dialog is shown only once until BackToMainView clears its flag. Most handlers push
 * another controller or load a common scene, while the first-gift and video rewards update the
 * view when they finish. When Constant.IsDeadTime reports true, Awake and Back end the application
 * instead.
 */
using UnityEngine;

public class MainController : AbstractController
{
	[HideInInspector]
	public MainView mainView;
	
	private GiftDialogController giftController = null;
	
	public override void Back (GameObject button)
	{
		if(!isDead){
		    // The avatar drawer counts as open when its anchor offset equals the panel's slide-in
		    // offset; back then closes the drawer, otherwise it asks to exit.
		    if (mainView.panelAvatar.positionOffSetIn == mainView.drawerAvatar.GetComponent<UIAnchor>().pixelOffset)
		    {
			    HideAvatar (null);
		    }
		    else
		    {
			    ExitGame ();
		    }  
		}
        else{

            // In the expired state every back press quits through CancelDeadline.
            CancelDeadline(button);

            return;
        }
	}
	
	private string sceneNameCurrent;
	
    private bool isDead;

	// Use this for initialization
	void Awake ()
	{
		// MainView must sit on the same GameObject; its Start reads the delegates assigned below,
		// which works because Awake runs before Start.
		mainView	= GetComponent<MainView>();
		
		sceneNameCurrent = Application.loadedLevelName;

        isDead = Constant.IsDeadTime();

        if (!isDead)
        {
         
            mainView.delAbout		= ShowAbout;
		    mainView.delHelp		= ShowHelp;
		    mainView.delSetting		= ShowSetting;
		    mainView.delOffline		= ShowOfflineMode;
            mainView.delQuit		= Back;
		    mainView.delShowGarage	= ShowGarage;
		    mainView.delService		= ShowService;

		    mainView.delExam		= ShowExamMode;
		
		    // delMoreGame stays null unless the platform wants it, and MainView hides the
		    // more-games button when it is null.
		    if (PlatformUtil.NeedShowMoreGames())
		    {
			    mainView.delMoreGame	= ShowMoreGames;
		    }
		    mainView.btnArchive.SetDelegate(ShowArchive);
		    mainView.btnUserInfo.SetDelegate(ShowAvatar);
		
		    mainView.drawerAvatar.btnClose.SetDelegate(HideAvatar);
		    mainView.drawerAvatar.delupdate	= UpdateUserInfo;	
			
			mainView.delAwardRank	= ShowAwardRank;
			
			// The first-gift button appears only while that gift is unclaimed and has a payment
			// point; otherwise it is hidden for this visit.
			ShopInfo shopInfo	= ShopInfoData.datas[
				(int)ShopController.SHOP_INNER_ID.FIRST_GIFT];
			
			if (!shopInfo.IsGot && Payment.HasRMBPayPoint(shopInfo.Id))
			{
				mainView.btnGiftFirst.SetDelegate(ShowGiftFirst);
				mainView.btnGiftFirst.SetLabel(shopInfo.GoodNameId);
			}
			else
			{
				mainView.btnGiftFirst.gameObject.SetActive(false);
			}
			
			mainView.delOnline	= ShowOnline;
			mainView.delRate	= RateGame;

        }
        else
        {
            Application.Quit();
        }
        // isFirstIn is static, so this block runs only on the first load of the main scene; the
        // preview car is created far off-screen at x = -1,000,000.
        if (isFirstIn)
        {
            CarFacotry.CreateViewCar(CarInfoManager.GetCurrentCarInfo().Alias, new Vector3(-1000000, 0, 0), Quaternion.identity);
            PlatformUtil.Instance.QX_ShowInterstitial("home");
        }
    }
	/// <summary>
	/// Cleared in Start after Init, so later returns to the menu skip the first-visit work.
	/// </summary>
	private static bool isFirstIn = true;
	
	// Use this for initialization
	void Start ()
	{
		PushView(this);
		UMengConstant.CheckFirstMainView();
		UMengConstant.CheckFirstVisitMainView();
		
		if (isFirstIn)
		{
			isFirstIn	= false;
			Init ();
		}
		
		CheckSignin();
		OnlineController.Instance.UpdateAll();
	}
	
	void OnApplicationFocus(bool isFocus)
	{
	}
	/// <summary>
	/// Static guard so the sign-in dialog appears at most once until BackToMainView clears it.
	/// </summary>
	static bool isShowed = false;
	void CheckSignin()
	{
		if (GameSettings.IsFirstGame > 0)
        {
            GameSettings.IsFirstGame = -1;
        }      
		if (isFirstIn)
		{
			isFirstIn = false;
			Init();
		}
        Debug.Log("get SignInDataTime");
        // Sign-in shows when the stored sign-in date is at least one calendar day before today, it
        // has not been shown yet, and LoginDayCount is positive; DateTime.Parse throws if the
        // stored text is not a date.
        if ((System.DateTime.Now.Date - System.DateTime.Parse(GameSettings.SignInDataTime)).Days > 0
            && !isShowed && GameSettings.LoginDayCount > 0)
        {
            SignInController.ShowSignIn(this, BackToMainView);
            isShowed = true;
        }		
	}

    void Init()
    {
        AudioUtil.PlayBackgroundMusic();
    }

    public override void Update()
	{
		base.Update();
		
		//to judge if the device support gravity 
		if (!GameSettings.GravitySensorEnable)
		{
			// Any non-zero accelerometer reading marks gravity control as supported; the flag is
			// only set to true here, so checking stops after the first hit.
			if (!new Vector3(0,0,0).Equals(Input.acceleration))
			{
				GameSettings.GravitySensorEnable	= true;
			}
		}
	}
	
	void ExitGame()
	{
		ComponentConstant.CreateDialog(
			null,
			this,
			i18n.GetString(StringDefine.BUTTON_EXIT)
            , i18n.GetString(StringDefine.INFO_EXIT),
			ConfirmExit,
			BackToMainView
		);
		// The ad coroutine starts alongside the exit dialog, using the exit delay from
		// AdController.
		StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd04, AdController.instance.ExitDelayTime));
	}
	
	void ConfirmExit(GameObject button)
	{
		
		Application.Quit();
	}

    public void ConfirmDeadline(GameObject button)
    {
		ShowAbout(button);
    }

    public void CancelDeadline(GameObject button)
    {
        Application.Quit();
    }

    public void UpdateUserInfo(GameObject obj)
    {
        mainView.btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
        mainView.btnUserInfo.SetLabel(GameSettings.HeroName);

    }

    void ShowAvatar(GameObject btn)
    {
        UMengConstant.CheckFirstPersonalView();
        
        HideArchive(null);
        
        mainView.panelAvatar.In();
        
        // ShowAvatar and HideAvatar swap the user-info button's handler, so the same button
        // toggles the drawer.
        mainView.btnUserInfo.SetDelegate(HideAvatar);
    }
    
    void HideAvatar(GameObject btn)
    {
        mainView.panelAvatar.Out();
        
        mainView.btnUserInfo.SetDelegate(ShowAvatar);
    }
    
    void ShowArchive(GameObject btn)
    {
        HideAvatar(null);
        
        UMengConstant.CheckFirstRankView();
        
        // Showing the archive hides the avatar drawer and showing the avatar removes the archive,
        // so only one of the two panels is open at a time.
        ComponentConstant.CreateArchiveDialog(mainView.panelMain, this, HideArchive);
    }
    
    void HideArchive(GameObject btn)
    {
        ComponentConstant.RemoveDialogArchive();
    }

    void ShowAbout(GameObject button)
    {
    }

    void ShowService(GameObject button)
    {
		
		AbstractController controller = NewHelpController.Create(BackToMainView);
		
		PushView(controller);
    }
    void ShowHelp(GameObject button)
    {
		UMengConstant.CheckFirstHelpView();
		
		AbstractController controller = HelpController.Create(BackToMainView);
		
		PushView(controller);
    }

    void ShowSetting(GameObject button)
    {		
		
		AbstractController controller = NewSettingController.Create(BackToMainView);
		// Enables the AudioListener on the settings view's camera before it is pushed.
		controller.gameObject.GetComponentInChildren<Camera>().GetComponent<AudioListener>().enabled = true;
		PushView(controller);
    }
    	
	private void ShowOfflineMode(GameObject button)
	{
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		UMengConstant.CheckFirstLevelView();
		UMengConstant.CheckFirstClickLevel();
		SceneConstant.ShowCommonScene(SceneConstant.EnumCommonSceneType.ENUM_OFFLINE);
		
		// These static entry values are set the reverse way round in ShowGarage, which loads the
		// same common scene.
		CarController.entry = 1;		
		CarView.entry = 0;
	}
	
	private void ShowExamMode(GameObject button)
	{
		UMengConstant.CheckFirstExamView();
		
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		
		SceneConstant.ShowCommonScene(SceneConstant.EnumCommonSceneType.ENUM_EXAM);
	}
	
	private void ShowGarage(GameObject button)
	{
		UMengConstant.CheckFirstGarageView();
		
		CarController.entry = 0;
		CarView.entry = 1;
		UMengConstant.CheckFirstClickCar();
		// Clears the award-rank flag so later screens, such as LoadingView, treat the session as a
		// regular offline one.
		SceneConstant.isAwardRank	= false;
		SceneConstant.ShowCommonScene(SceneConstant.EnumCommonSceneType.ENUM_OFFLINE);
	}

    private void ShowMoreGames(GameObject go)
    {
        PlatformUtil.ShowMoreGames();
    }
	
	void ShowAwardRank(GameObject button)
	{
		AudioUtil.PlaySoundEffect(mainView.soundContinue);
		SceneConstant.ShowCommonScene(SceneConstant.EnumCommonSceneType.ENUM_AWARD_RANK);
	}
	
    void ShowGiftFirst(GameObject go)
    {
		
		giftController	= ComponentConstant.CreateGiftDialog((int)ShopController.SHOP_INNER_ID.FIRST_GIFT, null, this,
			HideGiftFirst);
		
		// OnGiftGot hides the gift button once the item is marked as got; closing the dialog goes
		// through HideGiftFirst.
		giftController.SetOnGiftGotHandler(OnGiftGot);
	}
	
	void OnGiftGot(GameObject go)
	{
		ShopInfo shopInfo	= ShopInfoData.datas[
				(int)ShopController.SHOP_INNER_ID.FIRST_GIFT];
		
		if (shopInfo.IsGot)
		{
			mainView.btnGiftFirst.gameObject.SetActive(false);
		}
	}
	
	void HideGiftFirst(GameObject go)
	{
		if (giftController != null)
		{
			// The reference is cleared after removal so a second close does nothing.
			giftController.Remove();
			giftController	= null;
		}
	}
	
	
	
	void BackToMainView(GameObject obj)
	{
		isShowed = false;
	}
	
	void RateGame(GameObject go)
	{
	}
	
	void ShowOnline(GameObject go)
	{
		// The hint is formatted with 300, the coin amount that OnVideoClosed grants.
		ComponentConstant.CreateDialog(
			null,
			this,
			i18n.GetString(StringDefine.VIDEO_BUTTON_HINT),
			string.Format(i18n.GetString(StringDefine.VIDEO_HINT), 300),
			OnVideoConfirm,
			null
		);
	}
	
	void OnVideoConfirm(GameObject go)
	{
		if(PlatformUtil.Instance.QX_HasVideo()){
			PlatformUtil.Instance.QX_ShowVideo();
		}
	}
	
	public void OnVideoClosed(string msg)
	{
		Debug.Log("OnVideoClosed:" + msg);
		// Only the exact message "true" grants the 300 coins; the button is refreshed in every
		// case so it hides when no video is available.
		if(msg.Equals("true")){
			ToastWidget.Toast("get 300 coins ");
			GameSettings.AddCountCoin(300);
		}
		mainView.UpdateBtnVideo();
	}
}
