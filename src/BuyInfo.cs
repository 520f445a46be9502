/// <summary>
/// What one purchase costs and gives. Types are TypeInfoData ids: currency 0 rmb (in hundredths),
/// 1 coin; item 1 coin, 3 N2O.
/// </summary>
public class BuyInfo
{
    private int mId;
    /// <summary>
    /// Kept apart from mId; both are fixed at construction.
    /// </summary>
    private int mGID;
    private int mTypeCurrency;
    private int mCurrency;
    private int mTypeItem;
    private int mItemCount;
    /// <summary>
    /// The constructor does not set mName or mDesc; they stay null until the setters below assign
    /// them.
    /// </summary>
    private string mName;
    private string mDesc;

    public BuyInfo(int id, int gid, int typeCurrency, int currency, int typeItem, int itemCount)
    {
        mId = id;
        mGID = gid;
        mTypeCurrency = typeCurrency;
        // Counted in the unit of mTypeCurrency, so 600 with currency type 0 is 6 rmb, and with
        // type 1 is 600 coins.
        mCurrency = currency;
        mTypeItem = typeItem;
        mItemCount = itemCount;
    }

    public int Id { get { return mId; } }
    public int GID { get { return mGID; } }
    public int TypeCurrency { get { return mTypeCurrency; } }
    public int Currency { get { return mCurrency; } }
    public int TypeItem { get { return mTypeItem; } }
    public int ItemCount { get { return mItemCount; } }
    /// <summary>
    /// The only mutable members: name and description are filled in after construction.
    /// </summary>
    public string Name { get { return mName; } set { mName = value; } }
    public string Desc { get { return mDesc; } set { mDesc = value; } }
}
