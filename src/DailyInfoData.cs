/// <summary>
/// One day's sign-in reward: its type, the count (or the id of the car for a car), its picture.
/// </summary>
public class DailyInfo
{
    private int mAwardType;
    private int mAwardCountOrId;
    private string mAwardImg;

    public DailyInfo(int awardType, int awardCountOrId, string awardImg)
    {
        mAwardType = awardType;
        mAwardCountOrId = awardCountOrId;
        mAwardImg = awardImg;
    }

    public TypeInfo AwardType { get { return TypeInfoData.datas[mAwardType]; } }
    public int AwardCountOrId { get { return mAwardCountOrId; } }
    public string AwardImg { get { return mAwardImg; } }
}

public class DailyInfoData
{
    // One row a sign-in day, in day order.
    public static readonly DailyInfo[] datas = new DailyInfo[] {
        new DailyInfo(TypeInfoData.T_COIN, 500, "Sign_Coin"),
        new DailyInfo(TypeInfoData.T_N2O, 2, "Sign_N2O"),
        new DailyInfo(TypeInfoData.T_COIN, 1000, "Sign_Coin"),
        new DailyInfo(TypeInfoData.T_N2O, 3, "Sign_N2O"),
        new DailyInfo(TypeInfoData.T_COIN, 2000, "Sign_Coin"),
        new DailyInfo(TypeInfoData.T_N2O, 5, "Sign_N2O"),
        new DailyInfo(TypeInfoData.T_CAR, CarInfoData.CAR_TESLA, "Sign_Car"),
    };
}
