/// <summary>
/// Wraps a tip id in TipInfo; the tip table is empty, and GetRandomTip returns an empty string
/// without reading it.
/// </summary>
public class TipInfo
{
    private int tipId;
    public TipInfo( int tipId)
    {
        this.tipId = tipId;
    }

    public int TipId { get { return tipId; } set { tipId = value; } }
}

public class TipInfoData
{
    public static readonly TipInfo[] datas = new TipInfo[] {
        
     };
}

public class TipInfoModel
{
    public static string GetRandomTip()
    {
        return string.Empty;
    }
}
