/// <summary>
/// Describes one upgrade level of one car, and holds the table of them. Each UpgradeInfo keeps the
/// car id, the speed and acceleration shown for that level, the physics acceleration, and the
/// ShopInfoData row that sells the step to that level. UpgradeInfoData.datas holds a row of six
/// levels (0-5) for each car, cars 0 to 15 in order. The buy getters read ShopInfoData.datas on
/// each call, so all three return the same shared row. That row is also shared by every car of the
/// same class at that level.
/// </summary>
public class UpgradeInfo
{
    private int mCarId;
    private int mMaxSpeed;
    private int mAccele;
    /// <summary>
    /// In every entry of the table this is Accele divided by 10, so 53 gives 5.3f. The two values
    /// are stored side by side rather than derived, so an edit to one has to change both.
    /// </summary>
    private float mRealAccele;
    /// <summary>
    /// An index into ShopInfoData.datas. An id in 44-51 lands on a null row: UpgradeBuyInfo would
    /// then throw, and the ShopInfo getters would return null.
    /// </summary>
    private int mShopId;

    /// <summary>
    /// Stores its arguments as given, with no check on their range or on the row that shopId names.
    /// </summary>
    public UpgradeInfo(int carId, int maxSpeed, int accele, float realAccele, int shopId)
    {
        mCarId = carId;
        mMaxSpeed = maxSpeed;
        mAccele = accele;
        mRealAccele = realAccele;
        mShopId = shopId;
    }

    public int CarId { get { return mCarId; } }
    public int MaxSpeed { get { return mMaxSpeed; } }
    public int Accele { get { return mAccele; } }
    public float RealAccele { get { return mRealAccele; } }
    // Both figures, or either one alone, upgrade at the same price.
    public BuyInfo UpgradeBuyInfo { get { return ShopInfoData.datas[mShopId].BuyInfo; } }
    public ShopInfo MaxSpeedShopInfo { get { return ShopInfoData.datas[mShopId]; } }
    public ShopInfo AcceleShopInfo { get { return ShopInfoData.datas[mShopId]; } }
}

/// <summary>
/// In every car row, max speed rises by 6 and acceleration by 3 per level, and each car starts 8
/// and 3 above the car before it. For example, car 5 at level 4 has 240 + 24 = 264 and 65 + 12 = 77
/// (7.7f). Shop ids go by car group: cars 0-2 use 68-72, cars 3-5 use 63-67, cars 6-10 use 58-62
/// and cars 11-15 use 53-57. So car 7 at level 3 points at row 60, level 3 for 12000 coins. Row
/// index i holds CarId i throughout.
/// </summary>
public class UpgradeInfoData
{
    /// <summary>
    /// One row of levels per car, level 0 first; CarInfo finds a car's row by the CarId of its
    /// first entry. Per entry: car id, max speed, acceleration, its physics value, and the shop id
    /// of the upgrade to this level (by class, ShopInfoData; level 0 names level 1's).
    /// </summary>
    public static readonly UpgradeInfo[][] datas = new UpgradeInfo[][] {
        new UpgradeInfo[] { new UpgradeInfo(0, 200, 50, 5.0f, 68), new UpgradeInfo(0, 206, 53, 5.3f, 68), new UpgradeInfo(0, 212, 56, 5.6f, 69),
            new UpgradeInfo(0, 218, 59, 5.9f, 70), new UpgradeInfo(0, 224, 62, 6.2f, 71), new UpgradeInfo(0, 230, 65, 6.5f, 72) },
        new UpgradeInfo[] { new UpgradeInfo(1, 208, 53, 5.3f, 68), new UpgradeInfo(1, 214, 56, 5.6f, 68), new UpgradeInfo(1, 220, 59, 5.9f, 69),
            new UpgradeInfo(1, 226, 62, 6.2f, 70), new UpgradeInfo(1, 232, 65, 6.5f, 71), new UpgradeInfo(1, 238, 68, 6.8f, 72) },
        new UpgradeInfo[] { new UpgradeInfo(2, 216, 56, 5.6f, 68), new UpgradeInfo(2, 222, 59, 5.9f, 68), new UpgradeInfo(2, 228, 62, 6.2f, 69),
            new UpgradeInfo(2, 234, 65, 6.5f, 70), new UpgradeInfo(2, 240, 68, 6.8f, 71), new UpgradeInfo(2, 246, 71, 7.1f, 72) },
        new UpgradeInfo[] { new UpgradeInfo(3, 224, 59, 5.9f, 63), new UpgradeInfo(3, 230, 62, 6.2f, 63), new UpgradeInfo(3, 236, 65, 6.5f, 64),
            new UpgradeInfo(3, 242, 68, 6.8f, 65), new UpgradeInfo(3, 248, 71, 7.1f, 66), new UpgradeInfo(3, 254, 74, 7.4f, 67) },
        new UpgradeInfo[] { new UpgradeInfo(4, 232, 62, 6.2f, 63), new UpgradeInfo(4, 238, 65, 6.5f, 63), new UpgradeInfo(4, 244, 68, 6.8f, 64),
            new UpgradeInfo(4, 250, 71, 7.1f, 65), new UpgradeInfo(4, 256, 74, 7.4f, 66), new UpgradeInfo(4, 262, 77, 7.7f, 67) },
        new UpgradeInfo[] { new UpgradeInfo(5, 240, 65, 6.5f, 63), new UpgradeInfo(5, 246, 68, 6.8f, 63), new UpgradeInfo(5, 252, 71, 7.1f, 64),
            new UpgradeInfo(5, 258, 74, 7.4f, 65), new UpgradeInfo(5, 264, 77, 7.7f, 66), new UpgradeInfo(5, 270, 80, 8.0f, 67) },
        new UpgradeInfo[] { new UpgradeInfo(6, 248, 68, 6.8f, 58), new UpgradeInfo(6, 254, 71, 7.1f, 58), new UpgradeInfo(6, 260, 74, 7.4f, 59),
            new UpgradeInfo(6, 266, 77, 7.7f, 60), new UpgradeInfo(6, 272, 80, 8.0f, 61), new UpgradeInfo(6, 278, 83, 8.3f, 62) },
        new UpgradeInfo[] { new UpgradeInfo(7, 256, 71, 7.1f, 58), new UpgradeInfo(7, 262, 74, 7.4f, 58), new UpgradeInfo(7, 268, 77, 7.7f, 59),
            new UpgradeInfo(7, 274, 80, 8.0f, 60), new UpgradeInfo(7, 280, 83, 8.3f, 61), new UpgradeInfo(7, 286, 86, 8.6f, 62) },
        new UpgradeInfo[] { new UpgradeInfo(8, 264, 74, 7.4f, 58), new UpgradeInfo(8, 270, 77, 7.7f, 58), new UpgradeInfo(8, 276, 80, 8.0f, 59),
            new UpgradeInfo(8, 282, 83, 8.3f, 60), new UpgradeInfo(8, 288, 86, 8.6f, 61), new UpgradeInfo(8, 294, 89, 8.9f, 62) },
        new UpgradeInfo[] { new UpgradeInfo(9, 272, 77, 7.7f, 58), new UpgradeInfo(9, 278, 80, 8.0f, 58), new UpgradeInfo(9, 284, 83, 8.3f, 59),
            new UpgradeInfo(9, 290, 86, 8.6f, 60), new UpgradeInfo(9, 296, 89, 8.9f, 61), new UpgradeInfo(9, 302, 92, 9.2f, 62) },
        new UpgradeInfo[] { new UpgradeInfo(10, 280, 80, 8.0f, 58), new UpgradeInfo(10, 286, 83, 8.3f, 58), new UpgradeInfo(10, 292, 86, 8.6f, 59),
            new UpgradeInfo(10, 298, 89, 8.9f, 60), new UpgradeInfo(10, 304, 92, 9.2f, 61), new UpgradeInfo(10, 310, 95, 9.5f, 62) },
        new UpgradeInfo[] { new UpgradeInfo(11, 288, 83, 8.3f, 53), new UpgradeInfo(11, 294, 86, 8.6f, 53), new UpgradeInfo(11, 300, 89, 8.9f, 54),
            new UpgradeInfo(11, 306, 92, 9.2f, 55), new UpgradeInfo(11, 312, 95, 9.5f, 56), new UpgradeInfo(11, 318, 98, 9.8f, 57) },
        new UpgradeInfo[] { new UpgradeInfo(12, 296, 86, 8.6f, 53), new UpgradeInfo(12, 302, 89, 8.9f, 53), new UpgradeInfo(12, 308, 92, 9.2f, 54),
            new UpgradeInfo(12, 314, 95, 9.5f, 55), new UpgradeInfo(12, 320, 98, 9.8f, 56), new UpgradeInfo(12, 326, 101, 10.1f, 57) },
        new UpgradeInfo[] { new UpgradeInfo(13, 304, 89, 8.9f, 53), new UpgradeInfo(13, 310, 92, 9.2f, 53), new UpgradeInfo(13, 316, 95, 9.5f, 54),
            new UpgradeInfo(13, 322, 98, 9.8f, 55), new UpgradeInfo(13, 328, 101, 10.1f, 56), new UpgradeInfo(13, 334, 104, 10.4f, 57) },
        new UpgradeInfo[] { new UpgradeInfo(14, 312, 92, 9.2f, 53), new UpgradeInfo(14, 318, 95, 9.5f, 53), new UpgradeInfo(14, 324, 98, 9.8f, 54),
            new UpgradeInfo(14, 330, 101, 10.1f, 55), new UpgradeInfo(14, 336, 104, 10.4f, 56), new UpgradeInfo(14, 342, 107, 10.7f, 57) },
        new UpgradeInfo[] { new UpgradeInfo(15, 320, 95, 9.5f, 53), new UpgradeInfo(15, 326, 98, 9.8f, 53), new UpgradeInfo(15, 332, 101, 10.1f, 54),
            new UpgradeInfo(15, 338, 104, 10.4f, 55), new UpgradeInfo(15, 344, 107, 10.7f, 56), new UpgradeInfo(15, 350, 110, 11.0f, 57) },
    };
}
