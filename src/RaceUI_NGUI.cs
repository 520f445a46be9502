using UnityEngine;

public class RaceUI_NGUI : RaceUIBase
{
	public GameObject btnCamera;
	public GameObject btnPause;
	public GameObject btnSwitchInput;
	public UISprite itemNitro;

	public InputMode GetInputMode()
	{
		return default(InputMode);
	}

	public void SwitchInputScreen()
	{
	}

	public void SwitchInputSensor()
	{
	}

	public void StopHelp()
	{
	}
}
