using UnityEngine;

/// <summary>
/// The race HUD: the nitro item (a tap burns one of the player's nitros in the hero's stock), pause,
/// the camera switch (GameSettings.DriveView), the input switch (GameSettings.ControlWay and the
/// hero's driver) and the tutorial of a tutorial level.
/// </summary>
public class RaceUI_NGUI : RaceUIBase
{
	public GameObject btnCamera;
	public GameObject btnPause;
	public GameObject btnSwitchInput;
	public UISprite itemNitro;
	public UILabel labelNitro;
	public GameObject panelPause;
	public GameObject btnContinue;
	public TutorialController tutorial;

	void Start()
	{
		UIEventListener.Get(itemNitro.gameObject).onClick = OnNitro;
		UIEventListener.Get(btnPause).onClick = OnPause;
		UIEventListener.Get(btnContinue).onClick = OnContinue;
		UIEventListener.Get(btnCamera).onClick = OnCamera;
		UIEventListener.Get(btnSwitchInput).onClick = OnSwitchInput;
		labelNitro.text = GameSettings.CountN2O.ToString();

		// Only a tutorial level gives the tutorial a view.
		tutorial.ShowHelp(this);
		tutorial.gameObject.SetActive(tutorial.GetCurrentView() != null);
	}

	private void OnNitro(GameObject go)
	{
		Prop_Nitro stock = RaceManager.instance.racer.stockNitro;
		stock.Refresh(GameSettings.CountN2O);
		if (stock.FireProp())
		{
			GameSettings.AddCountN2O(-1);
			labelNitro.text = GameSettings.CountN2O.ToString();
		}
	}

	private void OnPause(GameObject go)
	{
		RaceManager.instance.Suspend();
		panelPause.SetActive(true);
	}

	private void OnContinue(GameObject go)
	{
		panelPause.SetActive(false);
		RaceManager.instance.Continue();
	}

	// 0 first person, 1 behind the car
	private void OnCamera(GameObject go)
	{
		GameSettings.DriveView = 1 - GameSettings.DriveView;
	}

	private void OnSwitchInput(GameObject go)
	{
		if (GetInputMode() == InputMode.ScreenMode)
			SwitchInputSensor();
		else
			SwitchInputScreen();
	}

	// GameSettings.ControlWay: 0 tilt, 1 buttons
	public InputMode GetInputMode()
	{
		return GameSettings.ControlWay == 1 ? InputMode.ScreenMode : InputMode.SensorMode;
	}

	public void SwitchInputScreen()
	{
		GameSettings.ControlWay = 1;
		RaceManager.instance.racer.SetDriver(RaceConst.DriverMode.ScreenMode, null);
	}

	public void SwitchInputSensor()
	{
		GameSettings.ControlWay = 0;
		RaceManager.instance.racer.SetDriver(RaceConst.DriverMode.SensorMode, null);
	}

	public void StopHelp()
	{
		tutorial.gameObject.SetActive(false);
	}
}
