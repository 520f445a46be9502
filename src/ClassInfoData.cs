public class ClassInfo
{
    private int mId;
    private string mClassTypeName;

    public ClassInfo(int id, string classTypeName)
    {
        mId = id;
        mClassTypeName = classTypeName;
    }

    public int Id { get { return mId; } }
    /// <summary>
    /// The class letter; sprite names are built from it, e.g. "Icon" + "B".
    /// </summary>
    public string ClassTypeName { get { return mClassTypeName; } }
}

public class ClassInfoData
{
    /// <summary>
    /// Ids run from the top class down: 0 is S, 3 is C. Each Id is also its index in datas.
    /// </summary>
    public static readonly ClassInfo[] datas = new ClassInfo[] {
        new ClassInfo(0, "S"),
        new ClassInfo(1, "A"),
        new ClassInfo(2, "B"),
        new ClassInfo(3, "C"),
    };
}
