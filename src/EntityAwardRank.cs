/// <summary>
/// One award rank match as the online service sends it.
/// </summary>
public class EntityAwardRank
{
    public string name;
    public int? levelId;    // GID of the level raced
    public int? trackDir;   // 0 the road's way, else reversed
    public int? trackLap;
    public int? costValue;  // entry fee in coins
    public int? limitType;  // LimitInfoData id
    public int? limitId;    // the car id or class id of the limit

    public bool isMatchFree()
    {
        return costValue.GetValueOrDefault() == 0;
    }

    /// <summary>
    /// 0 no limit; 1, 3 and 5 a car; 2, 4 and 6 a class.
    /// </summary>
    public int GetLimitTypeId()
    {
        return limitType.GetValueOrDefault();
    }

    public int GetLimitClassId()
    {
        return limitId.GetValueOrDefault();
    }

    public LevelInfo GetLevelInfo()
    {
        foreach (LevelInfo info in LevelInfoData.datas)
        {
            if (info.GID == levelId)
            {
                return info;
            }
        }
        return null;
    }

    public string GetRoadName()
    {
        return GetLevelInfo().TrackInfo.TrackName;
    }
}
