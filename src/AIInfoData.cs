/// <summary>
/// AIInfo holds one computer opponent as a row that cannot change after construction, and
/// AIInfoData.datas holds every row. Role and car are kept as ids and resolved on each read through
/// RoleInfoData.datas and CarInfoData.datas, so each id must be a valid index there or the property
/// throws IndexOutOfRangeException. AIInfoManager.GetAIInfosByLevelId picks a level's opponents by
/// scanning for matching LevelId values, and AwardRankManager turns those rows into match entries.
/// </summary>
public class AIInfo
{
    /// <summary>
    /// The lookup key; several rows may share it, and a level with no row has no opponents.
    /// </summary>
    private int mLevelId;
    /// <summary>
    /// Index into RoleInfoData.datas, read by RoleInfo.
    /// </summary>
    private int mRoleId;
    /// <summary>
    /// Index into CarInfoData.datas, read by CarInfo.
    /// </summary>
    private int mCarId;
    private int mGroup;
    /// <summary>
    /// Stored as given; nothing here checks it against the three names.
    /// </summary>
    private string mRhythmType;
    private int mCrush;
    private int mBlock;
    private int mUnfollow;
    private int mRotate;
    private int mN2OAmount;

    /// <summary>
    /// rhythmType is "Lead", "Stale" or "Surpass"; group is a WMCar.CarType value; an unfollow of 1
    /// escapes a follower; rotate runs 1 to 10; an n2oAmount of -1 gains one nitro per call of
    /// WMCar_AI.UpdateN2OCount.
    /// </summary>
    public AIInfo(int levelId, int roleId, int carId, int group, string rhythmType,
        int crush, int block, int unfollow, int rotate, int n2oAmount)
    {
        // The arguments are stored unchecked, so the ranges in the summary hold only because the
        // table keeps them.
        mLevelId = levelId;
        mRoleId = roleId;
        mCarId = carId;
        mGroup = group;
        mRhythmType = rhythmType;
        mCrush = crush;
        mBlock = block;
        mUnfollow = unfollow;
        mRotate = rotate;
        mN2OAmount = n2oAmount;
    }

    public int LevelId { get { return mLevelId; } }
    /// <summary>
    /// No caching: each read indexes the role table again.
    /// </summary>
    public RoleInfo RoleInfo { get { return RoleInfoData.datas[mRoleId]; } }
    public CarInfo CarInfo { get { return CarInfoData.datas[mCarId]; } }
    public int AIGroup { get { return mGroup; } }
    public string AIRhythmType { get { return mRhythmType; } }
    public int AICrush { get { return mCrush; } }
    public int AIBlock { get { return mBlock; } }
    public int AIUnfollow { get { return mUnfollow; } }
    public int AIRotate { get { return mRotate; } }
    public int AIN2OAmount { get { return mN2OAmount; } }
}

/// <summary>
/// Rows run in level order in blocks of six levels: levels n and n+3 get two rows, n+2 and n+5 get
/// one, and n+1 and n+4 get none. For example, level 3 yields roles 3 and 0, and level 1 yields an
/// empty array. Group is 0 up to level 17, 1 up to 35 and 2 after. Block becomes 1 from level 18,
/// unfollow from 36, and nitros reach -1 from level 54.
/// </summary>
public class AIInfoData
{
    /// <summary>
    /// The computer opponents of the levels, found by their LevelId: two in a fast-lap level, one in
    /// an overtake level, none against the clock.
    /// Per row: level id, role, car id, group, rhythm, crush, block, unfollow, rotate, nitros.
    /// </summary>
    public static readonly AIInfo[] datas = new AIInfo[] {
        new AIInfo(0, 0, 0, 0, "Lead", 0, 0, 0, 3, 1),
        new AIInfo(0, 3, 1, 0, "Stale", 1, 0, 0, 3, 1),
        new AIInfo(2, 2, 0, 0, "Surpass", 0, 0, 0, 3, 1),
        new AIInfo(3, 3, 1, 0, "Lead", 1, 0, 0, 3, 1),
        new AIInfo(3, 0, 2, 0, "Stale", 0, 0, 0, 3, 1),
        new AIInfo(5, 5, 1, 0, "Surpass", 1, 0, 0, 3, 1),
        new AIInfo(6, 0, 2, 0, "Lead", 0, 0, 0, 4, 1),
        new AIInfo(6, 3, 0, 0, "Stale", 1, 0, 0, 4, 1),
        new AIInfo(8, 2, 2, 0, "Surpass", 0, 0, 0, 4, 1),
        new AIInfo(9, 3, 0, 0, "Lead", 1, 0, 0, 4, 1),
        new AIInfo(9, 0, 1, 0, "Stale", 0, 0, 0, 4, 1),
        new AIInfo(11, 5, 0, 0, "Surpass", 1, 0, 0, 4, 1),
        new AIInfo(12, 0, 4, 0, "Lead", 0, 0, 0, 5, 1),
        new AIInfo(12, 3, 5, 0, "Stale", 1, 0, 0, 5, 1),
        new AIInfo(14, 2, 4, 0, "Surpass", 0, 0, 0, 5, 1),
        new AIInfo(15, 3, 5, 0, "Lead", 1, 0, 0, 5, 1),
        new AIInfo(15, 0, 3, 0, "Stale", 0, 0, 0, 5, 1),
        new AIInfo(17, 5, 5, 0, "Surpass", 1, 0, 0, 5, 1),
        new AIInfo(18, 0, 3, 1, "Lead", 0, 1, 0, 6, 2),
        new AIInfo(18, 3, 4, 1, "Stale", 1, 1, 0, 6, 2),
        new AIInfo(20, 2, 3, 1, "Surpass", 0, 1, 0, 6, 2),
        new AIInfo(21, 3, 4, 1, "Lead", 1, 1, 0, 6, 2),
        new AIInfo(21, 0, 5, 1, "Stale", 0, 1, 0, 6, 2),
        new AIInfo(23, 5, 4, 1, "Surpass", 1, 1, 0, 6, 2),
        new AIInfo(24, 0, 9, 1, "Lead", 0, 1, 0, 7, 2),
        new AIInfo(24, 3, 10, 1, "Stale", 1, 1, 0, 7, 2),
        new AIInfo(26, 2, 9, 1, "Surpass", 0, 1, 0, 7, 2),
        new AIInfo(27, 3, 10, 1, "Lead", 1, 1, 0, 7, 2),
        new AIInfo(27, 0, 6, 1, "Stale", 0, 1, 0, 7, 2),
        new AIInfo(29, 5, 10, 1, "Surpass", 1, 1, 0, 7, 2),
        new AIInfo(30, 0, 6, 1, "Lead", 0, 1, 0, 8, 2),
        new AIInfo(30, 3, 7, 1, "Stale", 1, 1, 0, 8, 2),
        new AIInfo(32, 2, 6, 1, "Surpass", 0, 1, 0, 8, 2),
        new AIInfo(33, 3, 7, 1, "Lead", 1, 1, 0, 8, 2),
        new AIInfo(33, 0, 8, 1, "Stale", 0, 1, 0, 8, 2),
        new AIInfo(35, 5, 7, 1, "Surpass", 1, 1, 0, 8, 2),
        new AIInfo(36, 0, 8, 2, "Lead", 0, 1, 1, 9, 3),
        new AIInfo(36, 3, 9, 2, "Stale", 1, 1, 1, 9, 3),
        new AIInfo(38, 2, 8, 2, "Surpass", 0, 1, 1, 9, 3),
        new AIInfo(39, 3, 9, 2, "Lead", 1, 1, 1, 9, 3),
        new AIInfo(39, 0, 10, 2, "Stale", 0, 1, 1, 9, 3),
        new AIInfo(41, 5, 9, 2, "Surpass", 1, 1, 1, 9, 3),
        new AIInfo(42, 0, 15, 2, "Lead", 0, 1, 1, 10, 3),
        new AIInfo(42, 3, 11, 2, "Stale", 1, 1, 1, 10, 3),
        new AIInfo(44, 2, 15, 2, "Surpass", 0, 1, 1, 10, 3),
        new AIInfo(45, 3, 11, 2, "Lead", 1, 1, 1, 10, 3),
        new AIInfo(45, 0, 12, 2, "Stale", 0, 1, 1, 10, 3),
        new AIInfo(47, 5, 11, 2, "Surpass", 1, 1, 1, 10, 3),
        new AIInfo(48, 0, 12, 2, "Lead", 0, 1, 1, 10, 3),
        new AIInfo(48, 3, 13, 2, "Stale", 1, 1, 1, 10, 3),
        new AIInfo(50, 2, 12, 2, "Surpass", 0, 1, 1, 10, 3),
        new AIInfo(51, 3, 13, 2, "Lead", 1, 1, 1, 10, 3),
        new AIInfo(51, 0, 14, 2, "Stale", 0, 1, 1, 10, 3),
        new AIInfo(53, 5, 13, 2, "Surpass", 1, 1, 1, 10, 3),
        new AIInfo(54, 0, 14, 2, "Lead", 0, 1, 1, 10, -1),
        new AIInfo(54, 3, 15, 2, "Stale", 1, 1, 1, 10, -1),
        new AIInfo(56, 2, 14, 2, "Surpass", 0, 1, 1, 10, -1),
        new AIInfo(57, 3, 15, 2, "Lead", 1, 1, 1, 10, -1),
        new AIInfo(57, 0, 11, 2, "Stale", 0, 1, 1, 10, -1),
        new AIInfo(59, 5, 15, 2, "Surpass", 1, 1, 1, 10, -1),
    };
}
