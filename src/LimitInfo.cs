/*
 * Holds the fixed table of limit entries, each pairing an id, a GID and a string id whose
 * localized text is looked up through i18n every time Hint is read.
 */
using UnityEngine;

public class LimitInfo
{
    private int mId;
    private int mGID;
    private int mStringId;

    public LimitInfo(int id, int gid, int stringId)
    {
        mId = id;
        mGID = gid;
        mStringId = stringId;
    }

    public int Id { get { return mId; } }
    public int GID { get { return mGID; } }
    public string Hint { get { return i18n.GetString(mStringId); } }
}

/// <summary>
/// 限制信息数据
/// </summary>
public class LimitInfoData
{
    /// <summary>
    /// Listed in id order, so datas[LMT_CAR] has Id LMT_CAR; _ID_MAX equals the seven entries, and
    /// entries sharing a string id show the same hint.
    /// </summary>
    public static readonly LimitInfo[] datas = new LimitInfo[]{
        new LimitInfo(LMT_FREE, 32001, 380),
        new LimitInfo(LMT_RMD_CAR, 32002, 381),
        new LimitInfo(LMT_RMD_LVL, 32003, 381),
        new LimitInfo(LMT_CAR, 32004, 382),
        new LimitInfo(LMT_LVL, 32005, 382),
        new LimitInfo(LMT_CAR_ONLY, 32006, 382),
        new LimitInfo(LMT_LVL_ONLY, 32007, 382),
    };

    public const int LMT_FREE = 0;
    public const int LMT_RMD_CAR = 1;
    public const int LMT_RMD_LVL = 2;
    public const int LMT_CAR = 3;
    public const int LMT_LVL = 4;
    public const int LMT_CAR_ONLY = 5;
    public const int LMT_LVL_ONLY = 6;
    public const int _ID_MAX = 7;
}
