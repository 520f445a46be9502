/*
 * Drives the settings panel: each setting has an On and an Off button, only one of which is
 * active, and both buttons of a pair call the same handler. Start wires the buttons, fills the
 * localized labels and calls Init, which reads GameSettings into the five flags and shows the
 * matching button. Each handler flips its flag, swaps the visible button and writes the new value
 * back to GameSettings, with music, sound and payment also applying the change at once.
 */
using UnityEngine;
using SyleTec.AssetsBundle;

/// <summary>
/// Class for setting view.
/// </summary>
public class NewSettingView : AbstractView
{
    public ImageButtonWidget btnClose;
    
    public LabelButtonWidget btnConfirm;

    public UILabel labelSound;
    public LabelButtonWidget widgetSoundOn;
    public UILabel labelSoundOff;
    public LabelButtonWidget widgetSoundOff;
    public UILabel labelSoundOn;

    public UILabel labelMusic;
    public LabelButtonWidget widgetMusicOn;
    public UILabel labelMusicOff;
    public LabelButtonWidget widgetMusicOff;
    public UILabel labelMusicOn;

    public UILabel labelGravity;
    public LabelButtonWidget widgetGravityOn;
    public UILabel labelGravityOff;
    public LabelButtonWidget widgetGravityOff;
    public UILabel labelGravityOn;

    public UILabel labelSight;
    public LabelButtonWidget widgetFirstSightOn;
    public UILabel labelFirstSightOff;
    public LabelButtonWidget widgetFirstSightOff;
    public UILabel labelFirstSightOn;

    public UILabel labelPayway;
    public LabelButtonWidget widgetAlipayOn;
    public UILabel labelAlipayOff;
    public LabelButtonWidget widgetAlipayOff;
    public UILabel labelAlipayOn;

    public UILabel labelTitle;
    public SwitchScaleWidget panel;

    public UIEventListener.VoidDelegate delClose;

    /// <summary>
    /// These defaults are overwritten by Init before any button is shown.
    /// </summary>
    private bool bMusicOn = true;

    private bool bSoundOn = true;

    private bool bGravityOn = true;

    private bool bFirstSightOn = true;

    private bool bAlipayOn = true;

    private GameObject soundBackground;

	public GameObject widgetControll;
	public GameObject widgetSight;
	public GameObject widgetMusic;
	public GameObject widgetSound;
	public GameObject widgetPayway;

    private static System.Action callbackAction;

    void Start()
    {
        // The background music object may be absent in a scene; MusicChange checks it for null.
        soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");

        // Close and confirm call the same delegate, which NewSettingController sets in Awake;
        // Awake runs before Start, so it is set by now.
        btnClose.SetDelegate(delClose);
        btnConfirm.SetDelegate(delClose);
        widgetMusicOn.SetDelegate(MusicChange);
        widgetMusicOff.SetDelegate(MusicChange);
        widgetSoundOn.SetDelegate(SoundChange);
        widgetSoundOff.SetDelegate(SoundChange);
        widgetGravityOn.SetDelegate(ControlChange);
        widgetGravityOff.SetDelegate(ControlChange);
        widgetFirstSightOn.SetDelegate(SightChange);
        widgetFirstSightOff.SetDelegate(SightChange);
        widgetAlipayOn.SetDelegate(PaywayChange);
        widgetAlipayOff.SetDelegate(PaywayChange);

        //画面初期化
        labelTitle.text = i18n.GetString(255);
        labelSound.text = i18n.GetString(259);
        labelMusic.text = i18n.GetString(258);
        labelSight.text = i18n.GetString(257);
        labelGravity.text = i18n.GetString(256);
        labelPayway.text = i18n.GetString(266);
        widgetSoundOn.SetLabel(i18n.GetString(264));
        widgetSoundOff.SetLabel(i18n.GetString(265));
        labelSoundOn.text = i18n.GetString(264);
        labelSoundOff.text = i18n.GetString(265);
        widgetMusicOn.SetLabel(i18n.GetString(264));
        widgetMusicOff.SetLabel(i18n.GetString(265));
        labelMusicOn.text = i18n.GetString(264);
        labelMusicOff.text = i18n.GetString(265);
        widgetGravityOn.SetLabel(i18n.GetString(260));
        widgetGravityOff.SetLabel(i18n.GetString(261));
        labelGravityOn.text = i18n.GetString(260);
        labelGravityOff.text = i18n.GetString(261);
        widgetFirstSightOn.SetLabel(i18n.GetString(262));
        widgetFirstSightOff.SetLabel(i18n.GetString(263));
        labelFirstSightOn.text = i18n.GetString(262);
        labelFirstSightOff.text = i18n.GetString(263);
        btnConfirm.SetLabel(i18n.GetString(3));

        // Init runs before the payment label below is set, and it can hide the whole payment row.
        Init();

        // 根据国家和运营商，确定支付方式文字
        string mobileDataSwitchText = string.Empty;
        // The payment label depends on the active third-party pay id; an id matching no case
        // leaves the On label empty.
        switch (Payment.current3rdPayID)
        {
            case 1024:
                mobileDataSwitchText = i18n.GetString(272);
                break;
            case 256:
                // Only the 256 case formats its text, with a fixed number argument.
                mobileDataSwitchText = string.Format(i18n.GetString(267), 8.7f);
                break;
            case 512:
                mobileDataSwitchText = i18n.GetString(271);
                break;
            case 32768:
                mobileDataSwitchText = i18n.GetString(273);
                break;
        }
        widgetAlipayOn.SetLabel(mobileDataSwitchText);
        widgetAlipayOff.SetLabel(i18n.GetString(268));
        labelAlipayOn.text = mobileDataSwitchText;
        labelAlipayOff.text = i18n.GetString(268);
    }

    private void Init()
    {
        // Sound and music count as on for any value above 0, so a negative stored value reads as
        // off.
        int soundSwitch = GameSettings.SoundSwitch;

        if (soundSwitch > 0)
        {
            bSoundOn = true;
        }
        else
        {
            bSoundOn = false;
        }

        int musicSwitch = GameSettings.MusicSwitch;

        if (musicSwitch > 0)
        {
            bMusicOn = true;
        }
        else
        {
            bMusicOn = false;
        }

        // For ControlWay and DriveView, 0 turns the gravity and first-sight flags on; any other
        // value turns them off.
        if (GameSettings.ControlWay == 0)
        {
            bGravityOn = true;
        }
        else
        {
            bGravityOn = false;
        }

        if (GameSettings.DriveView == 0)
        {
            bFirstSightOn = true;
        }
        else
        {
            bFirstSightOn = false;
        }

        int paywaySwitch = GameSettings.PayWay;

        // Only exactly 1 counts as on for the payment switch; 0, 2 or any other value is off.
        if (paywaySwitch == 1)
        {
            bAlipayOn = true;
        }
        else
        {
            bAlipayOn = false;
        }

		// Hiding the payment row also lowers music and sound by 80 local units and sight and
		// control by 40; the offsets add up on every call, so Init should run only once per view.
		if(!Payment.NeedChangePayWay()){
			widgetPayway.SetActive(false);
			widgetMusic.transform.localPosition -= new Vector3(0, 80, 0);
			widgetSound.transform.localPosition -= new Vector3(0, 80, 0);
			widgetSight.transform.localPosition -= new Vector3(0, 40, 0);
			widgetControll.transform.localPosition -= new Vector3(0, 40, 0);
		}

        // Exactly one widget of each pair is active, matching its flag.
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);

        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);

        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);

        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);

        widgetAlipayOn.gameObject.SetActive(bAlipayOn);
        widgetAlipayOff.gameObject.SetActive(!bAlipayOn);

    }

    private void MusicChange(GameObject obj)
    {
        bMusicOn = !bMusicOn;

        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);

        // Turning music on re-enables the TweenVolume on the background object before playing it;
        // the stored value is 1 for on and 0 for off.
        if (bMusicOn)
        {
            if (soundBackground != null)
            {
                soundBackground.GetComponent<TweenVolume>().enabled = true;
                soundBackground.audio.Play();
            }
            GameSettings.MusicSwitch = 1;
        }
        else
        {
            if (soundBackground != null)
            {
                soundBackground.audio.Stop();
            }
            GameSettings.MusicSwitch = 0;
        }
    }
	
    public void OnClickRestore()
    {
        // The loading toast is shown before the restore request; the failure action hides it,
        // while a success passes the result info to BuyInfoModel.restore instead.
        ToastWidget.ToastLoading(panel.gameObject);
        SwiftSDK.doRestore();
        // This replaces any callback pair registered earlier on AdPayCallback.
        AdPayCallback.Instance.SetCallback(BuyInfoModel.restore, ()=>{
            ToastWidget.HideLoading();
        });
    }

    private void SoundChange(GameObject obj)
    {
        bSoundOn = !bSoundOn;

        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);

        // Sound sets NGUI's global sound volume to 1 or 0 as well as the stored switch.
        if (bSoundOn)
        {
            NGUITools.soundVolume = 1f;
            GameSettings.SoundSwitch = 1;
        }
        else
        {
            NGUITools.soundVolume = 0f;
            GameSettings.SoundSwitch = 0;
        }
    }

    private void ControlChange(GameObject obj)
    {
        bGravityOn = !bGravityOn;

        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);

        // Stored as 0 for gravity and 1 otherwise, the reverse of the music and sound encoding.
        if (bGravityOn)
        {
            GameSettings.ControlWay = 0;
        }
        else
        {
            GameSettings.ControlWay = 1;
        }
    }

    private void SightChange(GameObject obj)
    {
        bFirstSightOn = !bFirstSightOn;

        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);

        if (bFirstSightOn)
        {
            // Same 0-for-on encoding as ControlWay.
            GameSettings.DriveView = 0;
        }
        else
        {
            GameSettings.DriveView = 1;
        }
    }

    private void PaywayChange(GameObject obj)
    {
        bAlipayOn = !bAlipayOn;

        widgetAlipayOn.gameObject.SetActive(bAlipayOn);
        widgetAlipayOff.gameObject.SetActive(!bAlipayOn);

        // Switching on activates the third-party plugin and stores 1; switching off goes back to
        // the plugin id saved by ShopInfoManager and stores 0.
        if (bAlipayOn)
        {
            Payment.SetActivePlugin(Payment.current3rdPayID);
            GameSettings.PayWay = 1;

            // Only id 1024 also prepares the shop pay channel here, and restores it on the off
            // path.
            if (Payment.current3rdPayID == 1024)
            {
                ShopInfoManager.PreparePayChannel();
            }
        }
        else
        {
            Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
            GameSettings.PayWay = 0;

            if (Payment.current3rdPayID == 1024)
            {
                ShopInfoManager.RestorePayChannel();
            }
        }
    }
}
