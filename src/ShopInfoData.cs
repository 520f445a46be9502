/*
 * Keeps the shop's offers as one static table of ShopInfo rows, looked up by index. Each ShopInfo
 * copies its ids and builds its BuyInfo in the constructor, taking the offer's name and hint text
 * from i18n.GetString at that moment. Those texts are therefore fixed when ShopInfoData.datas is
 * first touched. The currency type is looked up through TypeInfoData on every read. Whether an
 * offer is owned is kept outside the object, in PlayerPrefs under a key made from its id.
 */
using UnityEngine;

public class ShopInfo
{
    /// <summary>
    /// Prefix of the PlayerPrefs key for the owned flag; offer 73 uses the key "Shop_Got73", so two
    /// offers share a flag only if they share an id.
    /// </summary>
    const string SHOP_GOT = "Shop_Got";

    private int mId;
    private int mGoodNameId;
    private int mHintId;
    /// <summary>
    /// Its meaning depends on the item type: a coin or nitro count for packs, a car id for car
    /// rows, and the upgrade level (1-5) for upgrade rows.
    /// </summary>
    private int mGoodAmountOrId;
    private int mPharseType;      // TypeInfoData id of the currency paid
    /// <summary>
    /// The price, in the unit that the currency type sets.
    /// </summary>
    private int mPharseCurrency;
    private BuyInfo mBuyInfo;

    /// <summary>
    /// gid and goodType are not kept on this object; they reach only the BuyInfo.
    /// </summary>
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
        // Name and Desc are looked up once here and this class never sets them again, so a later
        // change of language does not reach them.
        mBuyInfo.Name = i18n.GetString(goodNameId);
        mBuyInfo.Desc = i18n.GetString(hintId);
    }

    public int Id { get { return mId; } }
    public int GoodNameId { get { return mGoodNameId; } }
    public int HintId { get { return mHintId; } }
    public int GoodAmountOrId { get { return mGoodAmountOrId; } }
    /// <summary>
    /// Indexes TypeInfoData.datas on each read instead of caching the TypeInfo, so mPharseType has
    /// to be a valid key there whenever this is read.
    /// </summary>
    public TypeInfo PharseType { get { return TypeInfoData.datas[mPharseType]; } }
    public int PharseCurrency { get { return mPharseCurrency; } }
    public BuyInfo BuyInfo { get { return mBuyInfo; } }
    /// <summary>
    /// Reads 0 when the key was never written, and any stored value other than 1 reads as not
    /// owned; setting false writes 0 rather than deleting the key.
    /// </summary>
    public bool IsGot { get { return PlayerPrefs.GetInt(SHOP_GOT + mId, 0) == 1; } set { PlayerPrefs.SetInt(SHOP_GOT + mId, value ? 1 : 0); } }
}

/// <summary>
/// Every row sits at the index equal to its id, and rows 44-51 are null, so a lookup by a computed
/// id has to avoid them. Worked upgrade id: class 3, level 2 gives 53 + 15 + 2 - 1 = 69, the row
/// that sells level 2 for 3000 coins.
/// </summary>
public class ShopInfoData
{
    /// <summary>
    /// Row index equals ShopInfo.Id. Per row: id, GID, name and hint string ids, item type and
    /// amount (TypeInfoData ids; a car's id for cars), currency type (0 rmb in hundredths, 1 coin), price.
    /// Exam level 54 + n: ticket 38 + n. Upgrade to level l (1-5) of a car of class k (ClassInfo id):
    /// 53 + 5 * k + l - 1 (level 0 is never bought; it may point at l = 1).
    /// </summary>
    public static readonly ShopInfo[] datas = {
        new ShopInfo(0, 42001, 460, 461, 1, 2000, 0, 200), // coin pack
        new ShopInfo(1, 42002, 460, 461, 1, 8000, 0, 600),
        new ShopInfo(2, 42003, 460, 461, 1, 15000, 0, 1000),
        new ShopInfo(3, 42004, 460, 461, 1, 35000, 0, 2000),
        new ShopInfo(4, 42005, 462, 463, 3, 5, 0, 200), // nitro packs
        new ShopInfo(5, 42006, 462, 463, 3, 20, 0, 600),
        new ShopInfo(6, 42007, 464, 465, 2, 0, 1, 5000), // car buy (name and hint take the car name)
        new ShopInfo(7, 42008, 464, 465, 2, 1, 1, 8000),
        new ShopInfo(8, 42009, 464, 465, 2, 2, 0, 600),
        new ShopInfo(9, 42010, 464, 465, 2, 3, 1, 30000),
        new ShopInfo(10, 42011, 464, 465, 2, 4, 0, 1000),
        new ShopInfo(11, 42012, 464, 465, 2, 5, 1, 40000),
        new ShopInfo(12, 42013, 464, 465, 2, 6, 1, 80000),
        new ShopInfo(13, 42014, 464, 465, 2, 7, 0, 1500),
        new ShopInfo(14, 42015, 464, 465, 2, 8, 1, 100000),
        new ShopInfo(15, 42016, 464, 465, 2, 9, 1, 120000),
        new ShopInfo(16, 42017, 464, 465, 2, 10, 0, 2000),
        new ShopInfo(17, 42018, 464, 465, 2, 11, 0, 2500),
        new ShopInfo(18, 42019, 464, 465, 2, 12, 0, 2500),
        new ShopInfo(19, 42020, 464, 465, 2, 13, 1, 300000),
        new ShopInfo(20, 42021, 464, 465, 2, 14, 0, 3000),
        new ShopInfo(21, 42022, 464, 465, 2, 15, 0, 3000),
        new ShopInfo(22, 42023, 466, 467, 2, 0, 1, 1000), // car try
        new ShopInfo(23, 42024, 466, 467, 2, 1, 1, 1000),
        new ShopInfo(24, 42025, 466, 467, 2, 2, 1, 1000),
        new ShopInfo(25, 42026, 466, 467, 2, 3, 1, 1000),
        new ShopInfo(26, 42027, 466, 467, 2, 4, 1, 1000),
        new ShopInfo(27, 42028, 466, 467, 2, 5, 1, 1000),
        new ShopInfo(28, 42029, 466, 467, 2, 6, 1, 1000),
        new ShopInfo(29, 42030, 466, 467, 2, 7, 1, 1000),
        new ShopInfo(30, 42031, 466, 467, 2, 8, 1, 1000),
        new ShopInfo(31, 42032, 466, 467, 2, 9, 1, 1000),
        new ShopInfo(32, 42033, 466, 467, 2, 10, 1, 1000),
        new ShopInfo(33, 42034, 466, 467, 2, 11, 1, 1000),
        new ShopInfo(34, 42035, 466, 467, 2, 12, 1, 1000),
        new ShopInfo(35, 42036, 466, 467, 2, 13, 1, 1000),
        new ShopInfo(36, 42037, 466, 467, 2, 14, 1, 1000),
        new ShopInfo(37, 42038, 466, 467, 2, 15, 1, 1000),
        new ShopInfo(38, 42039, 468, 469, 7, 1, 1, 5000), // exam tickets (name and hint take the rank name)
        new ShopInfo(39, 42040, 468, 469, 7, 1, 1, 10000),
        new ShopInfo(40, 42041, 468, 469, 7, 1, 1, 15000),
        new ShopInfo(41, 42042, 468, 469, 7, 1, 1, 20000),
        new ShopInfo(42, 42043, 468, 469, 7, 1, 1, 25000),
        new ShopInfo(43, 42044, 468, 469, 7, 1, 1, 30000),
        null, null, null, null, null, null, null, null, // 44-51: no offer
        new ShopInfo(52, 42053, 470, 471, 4, 0, 0, 1200), // all paints
        new ShopInfo(53, 42054, 472, 473, 5, 1, 1, 6000), // upgrades
        new ShopInfo(54, 42055, 472, 473, 5, 2, 1, 12000),
        new ShopInfo(55, 42056, 472, 473, 5, 3, 1, 18000),
        new ShopInfo(56, 42057, 472, 473, 5, 4, 1, 24000),
        new ShopInfo(57, 42058, 472, 473, 5, 5, 1, 30000),
        new ShopInfo(58, 42059, 472, 473, 5, 1, 1, 4000),
        new ShopInfo(59, 42060, 472, 473, 5, 2, 1, 8000),
        new ShopInfo(60, 42061, 472, 473, 5, 3, 1, 12000),
        new ShopInfo(61, 42062, 472, 473, 5, 4, 1, 16000),
        new ShopInfo(62, 42063, 472, 473, 5, 5, 1, 20000),
        new ShopInfo(63, 42064, 472, 473, 5, 1, 1, 2500),
        new ShopInfo(64, 42065, 472, 473, 5, 2, 1, 5000),
        new ShopInfo(65, 42066, 472, 473, 5, 3, 1, 7500),
        new ShopInfo(66, 42067, 472, 473, 5, 4, 1, 10000),
        new ShopInfo(67, 42068, 472, 473, 5, 5, 1, 12500),
        new ShopInfo(68, 42069, 472, 473, 5, 1, 1, 1500),
        new ShopInfo(69, 42070, 472, 473, 5, 2, 1, 3000),
        new ShopInfo(70, 42071, 472, 473, 5, 3, 1, 4500),
        new ShopInfo(71, 42072, 472, 473, 5, 4, 1, 6000),
        new ShopInfo(72, 42073, 472, 473, 5, 5, 1, 7500),
        new ShopInfo(73, 42074, 474, 475, 8, 1, 0, 100), // first gift
        new ShopInfo(74, 42075, 460, 461, 1, 60000, 0, 3000), // big coin pack
    };
}
