/// <summary>
/// One rank (archive) of the player: its name, the skill points it takes, its icons and the nitro
/// boost it gives.
/// </summary>
public class ArchiveInfo
{
    private int mId;
    private int mNameStringId;
    private int mSkillPoint;
    private string mIcon;
    private string mIconLarge;
    private string mIconForeground;
    private float mN2OAddon;

    public ArchiveInfo(int id, int nameStringId, int skillPoint, string icon, string iconLarge, string iconForeground,
        float n2oAddon)
    {
        mId = id;
        mNameStringId = nameStringId;
        mSkillPoint = skillPoint;
        mIcon = icon;
        mIconLarge = iconLarge;
        mIconForeground = iconForeground;
        mN2OAddon = n2oAddon;
    }

    public int Id { get { return mId; } }
    public string ArchiveName { get { return i18n.GetString(mNameStringId); } }
    public int SkillPoint { get { return mSkillPoint; } }
    public string Icon { get { return mIcon; } }
    public string IconLarge { get { return mIconLarge; } }
    public string IconForeground { get { return mIconForeground; } }
    public float N2OAddon { get { return mN2OAddon; } }
}

public class ArchiveInfoData
{
    // The index in this array must equal the id; row n is the rank of exam n.
    // Id, name string id, skill points, icon, large icon, icon foreground, nitro boost (km/h).
    public static readonly ArchiveInfo[] datas = new ArchiveInfo[] {
        new ArchiveInfo(0, 410, 0, "Rank_0", "RankLarge_0", "RankFG_0", 30f),
        new ArchiveInfo(1, 411, 100, "Rank_1", "RankLarge_1", "RankFG_1", 35f),
        new ArchiveInfo(2, 412, 300, "Rank_2", "RankLarge_2", "RankFG_2", 40f),
        new ArchiveInfo(3, 413, 600, "Rank_3", "RankLarge_3", "RankFG_3", 45f),
        new ArchiveInfo(4, 414, 1000, "Rank_4", "RankLarge_4", "RankFG_4", 50f),
        new ArchiveInfo(5, 415, 1500, "Rank_5", "RankLarge_5", "RankFG_5", 55f),
        new ArchiveInfo(6, 416, 2100, "Rank_6", "RankLarge_6", "RankFG_6", 60f),
    };
}
