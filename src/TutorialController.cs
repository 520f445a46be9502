/*
 * Drives in-race tutorials as a sequence of AbstractTutorialView steps chosen by the selected
 * level id. ShowHelp must run before Start and Update, since it stores the race UI and manager and
 * sets currentView, which both of those read. Start shows the first view at once if that view asks
 * to appear before the race. Each frame while racing and not suspended, Update shows the current
 * view once the racer's distance reaches the view's showDistance. Message boxes record when they
 * were shown, so taps that close them are ignored for three seconds; OnGet then moves to the next
 * view, and going past the last view hands control back to the race UI.
 */
using System;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public UILabel labelButton;
    public UILabel labelTip1;
    public UILabel labelTip2;
    public UILabel labelTip3;
    private AbstractTutorialView currentView;
    public GameObject effectButtonSelected;
    public GameObject objGetButtonHili;
    public GameObject objMsgBox;
    public GameObject objMsgBox_1;
    /// <summary>
    /// Real time when a message box was last shown; -1 means none is pending.
    /// Time.realtimeSinceStartup is unaffected by Time.timeScale, so the wait keeps counting while
    /// the race is suspended.
    /// </summary>
    private float msgBoxShowTime = -1f;
    public GameObject cameraObject;
    /// <summary>
    /// Guards Suspend and Continue so that repeated calls reach the current view only once per
    /// change of state.
    /// </summary>
    private bool suspended;
    [HideInInspector]
    public RaceManager raceMgr;
    [HideInInspector]
    public RaceUI_NGUI raceUI;
    public UITexture screenMask;
    public AbstractTutorialView[] viewTouchGuide;
    public AbstractTutorialView[] viewNitros;
    public AbstractTutorialView[] viewTouchDrift;
    public AbstractTutorialView[] viewTurnAdvance;
    public AbstractTutorialView[] viewPickAdvance;
    public AbstractTutorialView[] selectedViews;
    /// <summary>
    /// Position of currentView within selectedViews; it stays -1 until ShowHelp finds a tutorial
    /// for the level.
    /// </summary>
    public int viewIndex = -1;

    public AbstractTutorialView GetCurrentView()
    {
        return this.currentView;
    }

    public bool isScreenInputMode()
    {
        return (this.raceUI.GetInputMode() == RaceUIBase.InputMode.ScreenMode);
    }

    public void OnGet()
    {
        // Ignores taps during the first three seconds. For a box shown at 10.0s, a tap at 12.5s
        // does nothing and a tap at 13.0s closes it.
        if ((Time.realtimeSinceStartup - this.msgBoxShowTime) >= 3f)
        {
            this.msgBoxShowTime = -1f;
            this.EnableScreenCollider(false, 0.5f);
            this.objMsgBox.SetActive(false);
            this.Switch2NextStep();
        }
    }

    public void OnScreenClicked(GameObject go)
    {
        if (this.currentView != null)
        {
            this.currentView.OnScreenClicked(go);
        }
    }

    public void ShowControl_Camera(bool show)
    {
        this.raceUI.btnCamera.SetActive(show);
    }

    public void ShowControl_Nitro(bool show)
    {
        this.raceUI.itemNitro.gameObject.SetActive(show);
    }

    public void ShowControl_Pause(bool show)
    {
        this.raceUI.btnPause.SetActive(show);
    }

    public void ShowControl_SwitchInput(bool show)
    {
        this.raceUI.btnSwitchInput.SetActive(show);
    }

    protected void ShowGetButtonHili()
    {
    }

    public void ShowHelp(RaceUI_NGUI ui)
    {
        float z = 0f;
        base.transform.localEulerAngles = new Vector3(0f, 0f, z);
        base.transform.localPosition = new Vector3(0f, 0f, z);
        base.transform.localScale = Vector3.one;
        this.raceUI = ui;
        this.raceMgr = RaceManager.instance;
        int id = LevelInfoManager.GetSelectedLevelInfo().Id;
        // Only levels 0, 1, 2, 8 and 15 have tutorials; for any other id, selectedViews is null
        // and currentView keeps its previous value.
        this.selectedViews = this.GetCurrentTurtorial(id);
        if (this.selectedViews != null)
        {
            // The chosen array must hold at least one view, since element 0 is read directly.
            this.currentView = this.selectedViews[0];
            this.viewIndex = 0;
        }
    }

    public void ShowMsgBox(int position, int strTip1, int strTip2, int strTip31, int strTip32, int strBtn)
    {
        this.ShowMsgBox(position, i18n.GetString(strTip1), i18n.GetString(strTip2), i18n.GetString(strTip31) + "  " + i18n.GetString(strTip32), i18n.GetString(strBtn));
    }

    public void ShowMsgBox(int position, int strTip11, int strTip12, int strTip2, int strTip31, int strTip32, int strBtn)
    {
        string input = i18n.GetString(strTip12);
        if (input.StartsWith("["))
        {
            // Drops the first 8 and the last 3 characters and keeps Length - 11 in between; a
            // 20-character string keeps characters 8 to 16. The string needs at least 11
            // characters for Substring to succeed.
            input = input.Substring(8, input.Length - 11);
        }
        // The trimmed text is passed as the format argument to the first tip's string.
        this.ShowMsgBox(position, string.Format(i18n.GetString(strTip11), input), i18n.GetString(strTip2), i18n.GetString(strTip31) + "  " + i18n.GetString(strTip32), i18n.GetString(strBtn));
    }

    public void ShowMsgBox(int position, string strTip1, string strTip2, string strTip3, string strBtn)
    {
        // Position 0 places the box above centre and any other value places it below, both scaled
        // by Constant.ratioHeight; with a ratio of 1.5 the offsets are 90 and -330.
        if (position == 0)
        {
            this.objMsgBox.transform.localPosition = new Vector3(0f, 60f * Constant.ratioHeight, 0f);
        }
        else
        {
            this.objMsgBox.transform.localPosition = new Vector3(0f, -220f * Constant.ratioHeight, 0f);
        }
        // Turns on the screen mask object; OnGet turns it off again when the box closes.
        this.EnableScreenCollider(true, 0.5f);
        this.objMsgBox.SetActive(true);
        this.labelTip1.text = strTip1;
        this.labelTip2.text = strTip2;
        this.labelTip3.text = strTip3;
        this.labelButton.text = strBtn;
        this.msgBoxShowTime = Time.realtimeSinceStartup;
    }

    public void ShowObjbox1()
    {
        // Schedules showbox by name through Invoke after 10 seconds, so renaming showbox would
        // stop the call from happening.
        base.Invoke("showbox", 10f);
    }

    public void showbox()
    {
        // Suspends the race and shows the mask's parent, the mask and the second box; Closebox
        // undoes this after the same three-second wait.
        this.raceMgr.Suspend();
        this.msgBoxShowTime = Time.realtimeSinceStartup;
        this.screenMask.transform.parent.gameObject.SetActive(true);
        this.screenMask.gameObject.SetActive(true);
        this.objMsgBox_1.SetActive(true);
    }

    public void Closebox()
    {
        if ((Time.realtimeSinceStartup - this.msgBoxShowTime) >= 3f)
        {
            this.msgBoxShowTime = -1f;
            this.raceMgr.Continue();
            this.objMsgBox_1.SetActive(false);
            this.screenMask.transform.parent.gameObject.SetActive(false);
        }
    }

    public void Switch2NextStep()
    {
        // Hides the finished view before advancing. Past the last index, Hide ends the help and
        // currentView keeps pointing at the last view.
        this.currentView.Show(this, false);
        this.viewIndex++;
        if (this.viewIndex >= this.selectedViews.Length)
        {
            this.Hide();
        }
        else
        {
            this.currentView = this.selectedViews[this.viewIndex];
        }
    }

    public void Suspend()
    {
        if (!this.suspended)
        {
            this.suspended = true;
            this.currentView.Suspend();
        }
    }

    public void Continue()
    {
        if (this.suspended)
        {
            this.suspended = false;
            this.currentView.Continue();
        }
    }

    public virtual void Hide()
    {
        this.raceUI.StopHelp();
    }

    public bool SuspendBeforePreview()
    {
        return this.currentView.SuspendBeforePreview();
    }

    /// <summary>
    /// Only switches the race UI's input mode; selectedViews is left unchanged.
    /// </summary>
    public void UpdateSelectedViews(bool screenMode)
    {
        if (screenMode)
        {
            this.raceUI.SwitchInputScreen();
        }
        else
        {
            this.raceUI.SwitchInputSensor();
        }
    }

    public void EnableScreenCollider(bool enable, float a)
    {
        this.screenMask.cachedGameObject.SetActive(enable);
    }

    /// <summary>
    /// Maps a level id to its tutorial views; any other level returns null, which ShowHelp treats
    /// as having no tutorial.
    /// </summary>
    private AbstractTutorialView[] GetCurrentTurtorial(int level)
    {
        switch (level)
        {
            case 0:
                return this.viewTouchGuide;

            case 1:
                return this.viewNitros;

            case 2:
                return this.viewTouchDrift;

            case 8:
                return this.viewTurnAdvance;

            case 15:
                return this.viewPickAdvance;
        }
        return null;
    }

    private void Start()
    {
        // A view that asks to appear before the race starts is shown immediately; other views wait
        // for the distance check in Update.
        if (this.currentView.SuspendBeforePreview())
        {
            this.currentView.Show(this, true);
        }
    }

    private void Update()
    {
        if (!this.suspended && (this.raceMgr.Status == RaceStatus.Racing))
        {
            // Because of the isVisible check, Show is called only while the view reports itself
            // hidden, not on every frame after the distance is reached.
            if (!this.currentView.isVisible && (this.raceMgr.racer.PassDistance >= this.currentView.showDistance))
            {
                this.currentView.Show(this, true);
            }
            if (this.objMsgBox.activeSelf && ((Time.realtimeSinceStartup - this.msgBoxShowTime) > 5f))
            {
            }
        }
    }
}
