/// <summary>
/// Pairs each race mode id with string ids for its name and description, and looks those strings up
/// through i18n on every read. ModeInfoData.datas holds three modes, in the order fast lap, time
/// limit and overtake. An entry's place in the array and its Id are separate values.
/// </summary>
public class ModeInfo
{
    private int mId;
    private int mNameStringId;
    private int mDescStringId;

    public ModeInfo(int id, int nameStringId, int descStringId)
    {
        mId = id;
        mNameStringId = nameStringId;
        mDescStringId = descStringId;
    }

    /// <summary>
    /// Matches RaceManager.RACE_MODE.
    /// </summary>
    public int Id { get { return mId; } }
    public string ModeName { get { return i18n.GetString(mNameStringId); } }
    public string Desc { get { return i18n.GetString(mDescStringId); } }
}

public class ModeInfoData
{
    /// <summary>
    /// Indexed by the race type id of LevelInfo.
    /// </summary>
    public static readonly ModeInfo[] datas = new ModeInfo[] {
        new ModeInfo((int)RaceManager.RACE_MODE.FAST_LAP, 374, 377),
        new ModeInfo((int)RaceManager.RACE_MODE.TIME_LIMIT, 375, 378),
        new ModeInfo((int)RaceManager.RACE_MODE.OVERTAKE, 376, 379),
    };
}
