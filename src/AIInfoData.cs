public class AIInfo
{
    private int mLevelId;
    private int mRoleId;
    private int mGroup;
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
    public AIInfo(int levelId, int roleId, int group, string rhythmType,
        int crush, int block, int unfollow, int rotate, int n2oAmount)
    {
        mLevelId = levelId;
        mRoleId = roleId;
        mGroup = group;
        mRhythmType = rhythmType;
        mCrush = crush;
        mBlock = block;
        mUnfollow = unfollow;
        mRotate = rotate;
        mN2OAmount = n2oAmount;
    }

    public int LevelId { get { return mLevelId; } }
    public RoleInfo RoleInfo { get { return RoleInfoData.datas[mRoleId]; } }
    public int AIGroup { get { return mGroup; } }
    public string AIRhythmType { get { return mRhythmType; } }
    public int AICrush { get { return mCrush; } }
    public int AIBlock { get { return mBlock; } }
    public int AIUnfollow { get { return mUnfollow; } }
    public int AIRotate { get { return mRotate; } }
    public int AIN2OAmount { get { return mN2OAmount; } }
}

public class AIInfoData
{
    /// <summary>
    /// The computer opponents of every level, found by their LevelId.
    /// </summary>
    public static readonly AIInfo[] datas = new AIInfo[] {
    };
}
