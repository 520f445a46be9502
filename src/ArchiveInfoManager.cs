using UnityEngine;

/// <summary>
/// The player's skill points and the rank (archive) they reach.
/// </summary>
public class ArchiveInfoManager
{
    const string SKILL_POINT = "Skill_Point";

    public static int SkillPoint
    {
        get { return PlayerPrefs.GetInt(SKILL_POINT, 0); }
        set { PlayerPrefs.SetInt(SKILL_POINT, value); }
    }

    public static ArchiveInfo GetCurrentArchivement()
    {
        return GetArchivementBySkillPoint(SkillPoint);
    }

    // The highest rank whose skill points the given points reach.
    public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint)
    {
        ArchiveInfo archive = null;
        foreach (ArchiveInfo info in ArchiveInfoData.datas)
        {
            if (info.SkillPoint <= skillPoint)
            {
                archive = info;
            }
        }
        return archive;
    }
}
