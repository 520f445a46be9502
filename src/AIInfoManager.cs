/*
 * Finds a level's opponents by a linear scan of AIInfoData.datas, keeping table order and
 * returning an empty array when none match.
 */
using System.Collections.Generic;

public class AIInfoManager
{
    public static AIInfo[] GetAIInfosByLevelId(int levelId)
    {
        List<AIInfo> list = new List<AIInfo>();
        foreach (AIInfo info in AIInfoData.datas)
        {
            if (info.LevelId == levelId)
            {
                list.Add(info);
            }
        }
        return list.ToArray();
    }
}
