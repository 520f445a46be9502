using UnityEngine;

public class ShopInfo
{
    const string SHOP_GOT = "Shop_Got";

    private int mId;
    private int mGoodNameId;
    private int mHintId;
    private int mGoodAmountOrId;
    private int mPharseType;      // TypeInfoData id of the currency paid
    private int mPharseCurrency;
    private BuyInfo mBuyInfo;

    public ShopInfo(int id, int gid, int goodNameId, int hintId, int goodType, int goodAmountOrId,
        int pharseType, int pharseCurrency)
    {
        mId = id;
        mGoodNameId = goodNameId;
        mHintId = hintId;
        mGoodAmountOrId = goodAmountOrId;
        mPharseType = pharseType;
        mPharseCurrency = pharseCurrency;
        mBuyInfo = new BuyInfo(id, gid, pharseType, pharseCurrency, goodType, goodAmountOrId);
    }

    public int Id { get { return mId; } }
    public int GoodNameId { get { return mGoodNameId; } }
    public int HintId { get { return mHintId; } }
    public int GoodAmountOrId { get { return mGoodAmountOrId; } }
    public TypeInfo PharseType { get { return TypeInfoData.datas[mPharseType]; } }
    public int PharseCurrency { get { return mPharseCurrency; } }
    public BuyInfo BuyInfo { get { return mBuyInfo; } }
    public bool IsGot { get { return PlayerPrefs.GetInt(SHOP_GOT + mId, 0) == 1; } }
}

public class ShopInfoData
{
    /// <summary>
    /// Row index equals ShopInfo.Id (CarInfoData's shop ids, 52 the all-paint bundle).
    /// </summary>
    public static readonly ShopInfo[] datas = { };
}
