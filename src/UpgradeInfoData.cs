public class UpgradeInfo
{
    private int mCarId;
    private int mMaxSpeed;
    private int mAccele;
    private float mRealAccele;
    private int mUpgradeShopId;
    private int mMaxSpeedShopId;
    private int mAcceleShopId;

    public UpgradeInfo(int carId, int maxSpeed, int accele, float realAccele,
        int upgradeShopId, int maxSpeedShopId, int acceleShopId)
    {
        mCarId = carId;
        mMaxSpeed = maxSpeed;
        mAccele = accele;
        mRealAccele = realAccele;
        mUpgradeShopId = upgradeShopId;
        mMaxSpeedShopId = maxSpeedShopId;
        mAcceleShopId = acceleShopId;
    }

    public int CarId { get { return mCarId; } }
    public int MaxSpeed { get { return mMaxSpeed; } }
    public int Accele { get { return mAccele; } }
    public float RealAccele { get { return mRealAccele; } }
    public BuyInfo UpgradeBuyInfo { get { return ShopInfoData.datas[mUpgradeShopId].BuyInfo; } }
    public ShopInfo MaxSpeedShopInfo { get { return ShopInfoData.datas[mMaxSpeedShopId]; } }
    public ShopInfo AcceleShopInfo { get { return ShopInfoData.datas[mAcceleShopId]; } }
}

public class UpgradeInfoData
{
    /// <summary>
    /// One row of levels per car, level 0 first; CarInfo finds a car's row by the CarId of its
    /// first entry.
    /// </summary>
    public static readonly UpgradeInfo[][] datas = new UpgradeInfo[][] {
    };
}
