/// <summary>
/// One award rank match as the online service sends it.
/// </summary>
public class EntityAwardRank
{
    public string name;
    public int? trackDir;
    public int? trackLap;
    public int? costValue;

    public bool isMatchFree()
    {
        return false;
    }

    /// <summary>
    /// 0 no limit; 1, 3 and 5 a car; 2, 4 and 6 a class.
    /// </summary>
    public int GetLimitTypeId()
    {
        return 0;
    }

    public int GetLimitClassId()
    {
        return 0;
    }

    public string GetRoadName()
    {
        return null;
    }
}
