public class AwardRankManager
{
    /// <summary>
    /// The award rank match being played.
    /// </summary>
    public static EntityAwardRank CurrentEntity;
    /// <summary>
    /// The opponents of that match.
    /// </summary>
    public static EntityAwardRankAIList CurrentAIInfo;
}
