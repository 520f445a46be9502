/// <summary>
/// One opponent of an award rank match.
/// </summary>
public class EntityAwardRankAIInfo
{
    public string aiName;
    public int? aiIcon;
    public int? skillPoint;
    public int? carId;
}
