/*
 * Holds the main menu's widgets and the handler delegates a controller assigns before Start. In
 * Start it binds those handlers and labels to the buttons and decides which buttons and logos are
 * visible. Visibility depends on whether a handler was given, the online black-user check, the
 * payment channel, and whether the current language is the Chinese one. It also has helpers that
 * toggle the video button, keep background music in step with the music setting, and grant a video
 * coin reward.
 */
using UnityEngine;

public class MainView : AbstractView
{
    public LabelButtonWidget btnAbout;
    public LabelButtonWidget btnHelp;
    public LabelButtonWidget btnQuit;
    public LabelButtonWidget btnSetting;
	public LabelButtonWidget btnService;
    public LabelButtonWidget btnGarage;
    public LabelButtonWidget btnExam;
	public LabelButtonWidget btnOffline;
    public LabelButtonWidget btnMoreGame;
	public LabelButtonWidget btnAwardRank;
	
	public LabelButtonWidget btnArchive;
	public LabelButtonWidget btnUserInfo;
	public LabelButtonWidget btnGiftFirst;
    public LabelButtonWidget btnOnline;
    public LabelButtonWidget btnRate;
    public GameObject panelMain;
    public DrawerAnimationWidget panelAvatar;
    public DrawerAvatar drawerAvatar;

    public UIEventListener.VoidDelegate delAbout;
    public UIEventListener.VoidDelegate delHelp;
    public UIEventListener.VoidDelegate delQuit;
    public UIEventListener.VoidDelegate delSetting;
    public UIEventListener.VoidDelegate delOffline;
    public UIEventListener.VoidDelegate delShowGarage;
    public UIEventListener.VoidDelegate delExam;
	public UIEventListener.VoidDelegate delService;
    public UIEventListener.VoidDelegate delMoreGame;
    public UIEventListener.VoidDelegate delOnline;
    public UIEventListener.VoidDelegate delRate;
	public UIEventListener.VoidDelegate delAwardRank;
    
    public AudioClip soundContinue;
    public GameObject logoSmall2;
    public GameObject logoSmall;

    public GameObject rewardpopup;
	// Use this for initialization
	void Start ()
	{

        btnQuit.gameObject.SetActive(true);
        rewardpopup.SetActive(false);

        // btnAbout is bound and labelled below but stays hidden.
        btnAbout.gameObject.SetActive(false);

		btnAbout.SetDelegate(delAbout);
		btnAbout.SetLabel(StringDefine.BUTTON_ABOUT);
		
		btnQuit.SetDelegate(delQuit);
		btnQuit.SetLabel(StringDefine.BUTTON_EXIT);

		btnSetting.SetDelegate(delSetting);
		btnSetting.SetLabel(StringDefine.BUTTON_SETTING);

		btnHelp.SetDelegate(delHelp);
		 
		 btnOffline.SetDelegate(delOffline);
		 btnOffline.SetLabel(StringDefine.BUTTON_SINGLE_WITHOUT_RESET_MONEY);
		
        btnExam.SetDelegate(delExam);
        btnExam.SetLabel(StringDefine.BUTTON_EXAM);

        btnGarage.SetDelegate(delShowGarage);
		
		btnService.SetDelegate(delService);
		
		btnArchive.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
		
		btnArchive.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
		
		btnUserInfo.SetLabel(GameSettings.HeroName);
		btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
        // The more-games button is shown only when a handler was supplied.
        if (delMoreGame != null)
        {
			btnMoreGame.gameObject.SetActive(true);
        }
        else
        {
			btnMoreGame.gameObject.SetActive(false);
        }
		
		btnGiftFirst.SetLabel(StringDefine.MAIN_FIRST_GIFT);

        btnMoreGame.SetDelegate(delMoreGame);

        btnRate.gameObject.SetActive(false);
        btnRate.SetLabel(StringDefine.BUTTON_RATE);
        btnRate.SetDelegate(delRate);
		
		// Black-listed users lose the online and award-rank buttons; otherwise the online button
		// still starts hidden and only UpdateBtnVideo can show it.
		if(OnlineSettings.IsBlackUser()){
			btnOnline.gameObject.SetActive(false);
			btnAwardRank.gameObject.SetActive(false);
		}
		else{
			btnOnline.gameObject.SetActive(false);
			btnOnline.SetDelegate(delOnline);
			btnOnline.SetLabel(StringDefine.VIDEO_BUTTON_HINT);
	        btnAwardRank.SetDelegate(delAwardRank);
			btnAwardRank.SetLabel(i18n.GetString(StringDefine.MAIN_AWARD));
		}
		if(Payment.GetWMChannelID().StartsWith("103")){
			logoSmall2.SetActive(false);
		}
        // For any language other than the Chinese one, both logos and the service and award-rank
        // buttons are hidden, and the video button follows video availability.
        if (LanguageConstant.ChineseType != i18n.CurrentLanguage)
        {
            logoSmall2.SetActive(false);
            logoSmall.SetActive(false);
            btnService.gameObject.SetActive(false);
            btnAwardRank.gameObject.SetActive(false);
            
            UpdateBtnVideo();
        }

		StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd01, AdController.instance.MenuDelayTime));
	}
	
	/// <summary>
	/// The button shows, with its handler, only while a video is available.
	/// </summary>
	public void UpdateBtnVideo(){
        if (PlatformUtil.Instance.QX_HasVideo())
        {
            btnOnline.gameObject.SetActive(true);
            btnOnline.SetDelegate(delOnline);
        }
        else
        {
            btnOnline.gameObject.SetActive(false);

        }
	}
    public void PlayBackgroundMusic()
    {
        GameObject soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
        if (null != soundBackground)
        {
            // MusicSwitch 1 starts the track if it is stopped, 0 stops it if it is playing, and
            // other values leave it alone; nothing happens when no object carries the tag.
            switch (GameSettings.MusicSwitch)
            {
                case 1:
                    if (!soundBackground.audio.isPlaying)
                    {
                        soundBackground.audio.Play();
                    }
                    break;
                case 0:
                    if (soundBackground.audio.isPlaying)
                    {
                        soundBackground.audio.Stop();
                    }
                    break;
                default:
                    break;
            }
        }
    }
    public void OnclickVideoBtn()
    {
        // The 3000 coins and the toast come from the success callback; null is passed for the
        // other callback.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () =>
        {
            GameSettings.AddCountCoin(3000);
            ToastWidget.Toast("Get 3000 Coins");
        },null);
    }
    public void OnclickOKBtn()
    {
        rewardpopup.SetActive(false);
    }

    static System.Action br;
}
