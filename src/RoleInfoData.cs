public class RoleInfo
{
    private int mColorNameStringId;

    public RoleInfo(int colorNameStringId)
    {
        mColorNameStringId = colorNameStringId;
    }

    /// <summary>
    /// The name shown on the racer card of a computer car.
    /// </summary>
    public string ColorName { get { return i18n.GetString(mColorNameStringId); } }
}

public class RoleInfoData
{
    public static readonly RoleInfo[] datas = new RoleInfo[] {
    };
}
