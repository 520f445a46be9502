/*
 * Maps a level end status to a fixed label text and shows it; any other status gets a null text.
 */
using UnityEngine;

public class FinishedUI : MonoBehaviour {

    public UILabel labelStatus;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private string GetStatusString(int status)
    {
        switch (status)
        {
            case (int)LevelMgr.EndStatus.Finish:
                return "到达终点";
            case (int)LevelMgr.EndStatus.TimeOut:
                return "时间耗尽";
            case (int)LevelMgr.EndStatus.Dead:
                return "车辆报废";

        }
        return null;
    }

    public void Show(int status)
    {
        labelStatus.text = GetStatusString(status);
    }
}
