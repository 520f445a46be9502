/*
 * Holds one car's fixed definition and its saved progress. Ownership, upgrade levels, selected and
 * trial paint, the free-upgrade flag and the reward count are read from PlayerPrefs under a key
 * name plus the car id, and each setter or purchase success writes its value back at once.
 * Purchases go through BuyInfoModel.Buy with a success method here and UnlockFail for failure. The
 * caller's callback waits in delUpdateUI, runs once after the saved change and is then cleared;
 * while it is set, further purchase requests on this car are ignored.
 */
using System;
using UnityEngine;

public class CarInfo
{
    const string CAR_LOCKED = "Car_Locked";
    const string CAR_CURRENT_MAXSPEED_LEVEL = "Car_Current_MaxSpeed_Level";
    const string CAR_CURRENT_ACCELE_LEVEL = "Car_Current_Accele_Level";
	// 车身颜色当前选中的索引，加入此变量的原因：
	// 车身颜色一旦被购买后，将不会再回到锁定状态；当玩家进入商店选择颜色但是不购买时，
	// 在再次选择时会不会出现仍然有停留在上次玩家选择的颜色上的情况。
    const string CURRENT_SELECTED_PAINT = "Current_Selected_Paint";

    private int mId;
    private int mGID;           // Gameplay show id
    private int mNameStringId;
    private int mClassType;
    private int mShopInfoId;
    private int mTryId;
    private int mCurrentMaxSpeedLevel;
    private int mCurrentAcceleLevel;
    private int mCurrentSelectedPaint;
    // 增加变量以记录玩家试用的颜色，以及写入数值
    private int mCurrentTrialPaint;
    private int mReallyPaint;
    private string mAlias;

    private ShopInfo mShopInfo;

    /// <summary>
    ///是否已经免费升级
    /// </summary>
    private int misfreeUpgrade;

    private int isRecommend;
    private int allVideoTimes;

    public int IsRecommend
    {
        get
        {
            return isRecommend;
        }
    }
    
    public int AllVideoTimes
    {
        get
        {
            return allVideoTimes;
        }
    }
	/// <summary>
	///用来表示当前已奖励次数
	/// </summary>
	private int mvideotimes;

    /// <summary>
    /// Saved on every set; AllVideoTimes is the fixed total from the car's definition.
    /// </summary>
    public int Mvideotimes
    {
        get { return mvideotimes; }
        set
        {
            mvideotimes = value;
            PlayerPrefs.SetInt("VideoTimes" + mId, mvideotimes);
        }
    }

    /// <summary>
    /// -1, the default when nothing is saved, means no trial paint; StartGame checks for this
    /// value.
    /// </summary>
    public int CurrentTrialPaint
    {
        get { return mCurrentTrialPaint; }
        set
        {
            mCurrentTrialPaint = value;
            PlayerPrefs.SetInt("CurrentTrialPaint" + mId, mCurrentTrialPaint);
        }
    }

    public int ReallyPaint
    {
        get { return mReallyPaint; }
        set
        {
            mReallyPaint = value;
            PlayerPrefs.SetInt("ReallyPaint" + mId, mReallyPaint);
        }
    }

    public int IsfreeUpgrade { get { return misfreeUpgrade; }
        set {
            misfreeUpgrade = value;
            PlayerPrefs.SetInt("isfreeUpgrade"+mId,misfreeUpgrade);
        }
    }

    public int Id { get { return mId; } }
    public int GID { get { return mGID; } }
    public string CarName { get { return i18n.GetString(mNameStringId); } }
    public ClassInfo ClassType { get { return ClassInfoData.datas[mClassType]; } }
    /// <summary>
    /// Each read rewrites the Name and Desc of the shared ShopInfoData entry's BuyInfo by
    /// formatting the localized strings with this car's name.
    /// </summary>
    public ShopInfo BuyShopInfo
    {
        get
        {
            mShopInfo = ShopInfoData.datas[mShopInfoId];
            mShopInfo.BuyInfo.Name = String.Format(i18n.GetString(mShopInfo.GoodNameId), CarName);
            mShopInfo.BuyInfo.Desc = String.Format(i18n.GetString(mShopInfo.HintId), CarName);
            return mShopInfo;
        }
    }
    public ShopInfo TryShopInfo
    { get { return ShopInfoData.datas[mTryId]; } }

    /// <summary>
    /// Searches the first _ID_MAX rows of UpgradeInfoData on every read and returns the row whose
    /// first entry has this car's id, or null if none matches. Index 0 is the base level and the
    /// last index is the top level.
    /// </summary>
    public UpgradeInfo[] UpgradeInfos
    {
        get
        {
            for (int i = 0; i < CarInfoData._ID_MAX; ++i)
            {
                if (UpgradeInfoData.datas[i][0].CarId == Id)
                {
                    return UpgradeInfoData.datas[i];
                }
            }
            return null;
        }
    }

    public int CurrentMaxSpeedLevel { get { return mCurrentMaxSpeedLevel; } }
    public int CurrentMaxSpeed { get { return UpgradeInfos[mCurrentMaxSpeedLevel].MaxSpeed; } }

    public int CurrentAcceleLevel { get { return mCurrentAcceleLevel; } }
    public int CurrentAccele { get { return UpgradeInfos[mCurrentAcceleLevel].Accele; } }
    public float CurrentRealAccele { get { return UpgradeInfos[mCurrentAcceleLevel].RealAccele; } }

    public int BaseMaxSpeed { get { return UpgradeInfos[0].MaxSpeed; } }
    public int MaxMaxSpeed { get { return UpgradeInfos[UpgradeInfos.Length - 1].MaxSpeed; } }

    public float BaseAccele { get { return UpgradeInfos[0].Accele; } }
    public float MaxAccele { get { return UpgradeInfos[UpgradeInfos.Length - 1].Accele; } }

    public float BaseRealAccele { get { return UpgradeInfos[0].RealAccele; } }
    public float MaxRealAccele { get { return UpgradeInfos[UpgradeInfos.Length - 1].RealAccele; } }

    private bool bIsLocked;
    public bool IsLocked { get { return bIsLocked; } set { bIsLocked = value; PlayerPrefs.SetInt(CAR_LOCKED + mId, 1); } }
    public string Alias { get { return mAlias; } }

    public PaintInfo[] PaintArray
    {
        get
        {
            return PaintInfoManager.GetPaintList(mId);
        }
    }

    /// <summary>
    /// Cost of the next combined upgrade, keyed on the max-speed level because UpgradeImmediately
    /// raises both levels together. With 5 levels and level 3 it reads entry 4; at level 4 it
    /// returns -1.
    /// </summary>
    public int UpgradeCarCurrency
    {
        get
        {
            if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo.Currency;
            }
            return -1;
        }
    }

    public int UpgradeCarMaxSpeedCurrency
    {
        get
        {
            if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo.Currency;
            }
            return -1;
        }
    }

    public int UpgradeCarAcceleCurrency
    {
        get
        {
            if (mCurrentAcceleLevel < UpgradeInfos.Length - 1)
            {
                return UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo.Currency;
            }
            return -1;
        }
    }

    public PaintInfo GetTrialPaint()
    {
        // Falls back to paint 0 when no trial is set (-1) or the saved index lies beyond
        // PaintArray.
        if (mCurrentTrialPaint >= 0 && mCurrentTrialPaint < this.PaintArray.Length)
        {
            return this.PaintArray[mCurrentTrialPaint];
        }
        else
        {
            return this.PaintArray[0];
        }
    }

	public PaintInfo ChangePaint(int paintIndex)
	{
		// An index outside PaintArray resets the selection to 0, and either outcome is saved. With
		// 4 paints, ChangePaint(7) selects and returns paint 0.
		if (paintIndex < PaintArray.Length && paintIndex >= 0) {
			mCurrentSelectedPaint = paintIndex;
			PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, paintIndex);
			return PaintArray [paintIndex];
		} else {
			mCurrentSelectedPaint = 0;
			PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, 0);
			return PaintArray [0];
		}
	}
	
	public int GetCurrentPaint()
	{
		return mCurrentSelectedPaint;
	}
	
	public PaintInfo GetCurrentSelectedPaint () {
		// Reads the saved index without a range check, so the index must already be valid, as
		// ChangePaint keeps it.
		return PaintArray [mCurrentSelectedPaint];
	}
	public int GetCurrentSelectedPaintIndex () {
		return mCurrentSelectedPaint;
	}

    public CarInfo(int id, int gid, int nameStringId, int classType,
		string alias, int shopInfoId, int tryId,int alltimes,int isRecom)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mClassType = classType;
        mAlias = alias;
        mShopInfoId = shopInfoId;
        mTryId=tryId;
		allVideoTimes=alltimes;
        isRecommend = isRecom;

        // A car is locked while its stored flag is 0, so with no saved data every car starts
        // locked.
        bIsLocked = PlayerPrefs.GetInt(CAR_LOCKED + mId, 0) == 0;
        mCurrentMaxSpeedLevel = PlayerPrefs.GetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, 0);
        mCurrentAcceleLevel = PlayerPrefs.GetInt(CAR_CURRENT_ACCELE_LEVEL + mId, 0);
        mCurrentSelectedPaint = PlayerPrefs.GetInt(CURRENT_SELECTED_PAINT + mId, 0);
        misfreeUpgrade = PlayerPrefs.GetInt("isfreeUpgrade" + mId, 0);
        mCurrentTrialPaint = PlayerPrefs.GetInt("CurrentTrialPaint" + mId, -1);
        mReallyPaint = PlayerPrefs.GetInt("ReallyPaint" + mId, 0);
		mvideotimes = PlayerPrefs.GetInt("VideoTimes" + mId, 0);
       
    }

    /// <summary>
    /// Non-null while a purchase on this car is pending.
    /// </summary>
    private UIEventListener.VoidDelegate delUpdateUI;

    public void UnlockCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        if (delUpdateUI == null)
        {
            delUpdateUI = delAfterSuccess;
            BuyInfoModel.Buy(BuyShopInfo.BuyInfo, parent, UnlockCarImmediately, UnlockFail, false);
        }
    }

    public void UnlockCarImmediately(string msg)
    {
        // The toast appears only when a message is given, and the unlock is saved before the
        // caller's callback runs.
        if(msg != null){
			ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        }
        bIsLocked = false;
        PlayerPrefs.SetInt(CAR_LOCKED + mId, 1);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    public void UpgradeCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // Does nothing at the top level. When coins are below the next cost and the current car's
        // IsfreeUpgrade is 0, it opens the free-upgrade panel with the same success and failure
        // methods instead of buying.
        if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI == null)
            {
                delUpdateUI = delAfterSuccess;
				if(GameSettings.CountCoin<UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo.Currency&&CarInfoManager.GetCurrentCarInfo().IsfreeUpgrade==0)
				{
                    CarView.SetUpgrade(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, UpgradeImmediately, UnlockFail);
					GameObject.FindObjectOfType<CarView>().FreeUpgradepanel.SetActive(true);
				}
				else
				{
				   BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, parent, UpgradeImmediately, UnlockFail, false);
				}
            }
        }
    }
	/// <summary>
	///用来对接金币不足时候的情形，金币不足时候添加此函数，免费升级
	/// </summary>
	/// <param name="msg">Message.</param>
	public void UpgradeImmediately(string msg)
	{
		Debug.Log ("Upgrade Success!");
		ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        UMengConstant.CheckFirstCarUpView();
		// Both levels rise together, so the max-speed level alone decides when the combined
		// upgrade is finished.
		mCurrentMaxSpeedLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);

        mCurrentAcceleLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
	}
	
    public void UpgradeCarMaxSpeed(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        // Raises only max speed, priced from the next level's MaxSpeedShopInfo. UpgradeCarAccele
        // does the same for acceleration using its own level.
        if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI == null)
            {
                delUpdateUI = delAfterSuccess;
                BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo, parent, UpgradeMaxSpeedImmediately, UnlockFail, false);
            }
        }
    }

    public void UpgradeMaxSpeedImmediately(string msg)
    {
        mCurrentMaxSpeedLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    public void UpgradeCarAccele(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
    {
        if (mCurrentAcceleLevel < UpgradeInfos.Length - 1)
        {
            if (delUpdateUI == null)
            {
                delUpdateUI = delAfterSuccess;
                BuyInfoModel.Buy(UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo, parent, UpgradeAcceleImmediately, UnlockFail, false);
            }
        }
    }

    public void UpgradeAcceleImmediately(string msg)
    {
        mCurrentAcceleLevel++;
        PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);
        if (delUpdateUI != null)
        {
            delUpdateUI(null);
            delUpdateUI = null;
        }
    }

    void UnlockFail(GameObject obj)
    {
        // Dropping the pending callback lets the next purchase start; no saved value changes.
        if (delUpdateUI != null)
        {
            delUpdateUI = null;
        }
    }
}
