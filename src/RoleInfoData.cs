public class RoleInfo
{
    private string mName;
    private string mColor;
    private int mHead;
    private int mSkillPoint;

    public RoleInfo(string name, string color, int head, int skillPoint)
    {
        mName = name;
        mColor = color;
        mHead = head;
        mSkillPoint = skillPoint;
    }

    public string Name { get { return mName; } }

    /// <summary>
    /// The name in the role's colour (NGUI markup), shown on the racer card of a computer car.
    /// </summary>
    public string ColorName { get { return "[" + mColor + "]" + mName + "[-]"; } }

    // Avatar index, as in "Avatar_" + Head.
    public int Head { get { return mHead; } }
    public int SkillPoint { get { return mSkillPoint; } }
}

public class RoleInfoData
{
    // The computer racers: name, colour, avatar index, skill points.
    public static readonly RoleInfo[] datas = new RoleInfo[] {
        new RoleInfo("Alex", "ff4040", 1, 100),
        new RoleInfo("Bruno", "40a0ff", 2, 300),
        new RoleInfo("Chen", "ffd040", 3, 600),
        new RoleInfo("Dario", "60e060", 4, 1000),
        new RoleInfo("Eva", "d060ff", 5, 1500),
        new RoleInfo("Finn", "ff9040", 6, 2100),
    };
}
