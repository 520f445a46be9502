/*
 * Defines type records and a static table of ten of them, indexed by the T_ constants. Each
 * TypeInfo keeps an id, a GID and a string id, and resolves its display name through i18n on each
 * read instead of storing text.
 */
using System.Text;

public class TypeInfo
{
    private int mId;
    private int mGID;
    private int mNameStringId;

    public TypeInfo(int id, int gid, int nameStringId )
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    /// <summary>
    /// Looks up the text on every access, so nothing is cached in the record.
    /// </summary>
    public string TypeName
    {
        get { return i18n.GetString(mNameStringId); }
    }
}

public class TypeInfoData
{
    public const int T_RMB = 0;
    public const int T_COIN = 1;
    public const int T_CAR = 2;
    public const int T_N2O = 3;
    public const int T_PNT = 4;
    public const int T_URD = 5;
    public const int T_CPT = 6;
    public const int T_TKT = 7;
    public const int T_GIFT = 8;
    public const int T_GBC = 9;

    /// <summary>
    /// One past the highest id and equal to the row count, so it can bound loops over datas.
    /// </summary>
    public const int _ID_MAX = 10;

    /// <summary>
    /// Each row's id equals its index, and the GIDs run from 41001 to 41010 in the same order, so
    /// datas[T_N2O].GID is 41004.
    /// </summary>
    public static readonly TypeInfo[] datas = new TypeInfo[] {
         //_ID // _GID // _NAME
           new TypeInfo( 0 ,    41001 ,    440),  // rmb 人民币
           new TypeInfo( 1 ,    41002 ,    441),  // coin 普通币
           new TypeInfo( 2 ,    41003 ,    442),  // car 车
           new TypeInfo( 3 ,    41004 ,    443),  // n2o N2O
           new TypeInfo( 4 ,    41005 ,    444),  // Part
           new TypeInfo( 5 ,    41006 ,    445),  // URD
           new TypeInfo( 6 ,    41007 ,    446),  // Compact Part有效期道具
           new TypeInfo( 7 ,    41008 ,    447),  // Ticket天体眼
           new TypeInfo( 8 ,    41009 ,    448),  // Gift 礼品   大喷嘴0 超级喷嘴1 超级神棍2 幸运券30 改装折扣券22
           new TypeInfo( 9 ,    41010 ,    449),  // VIP
     };
}
