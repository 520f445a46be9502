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
    public static readonly ArchiveInfo[] datas = new ArchiveInfo[] {
    };
}
