using System.Collections.Generic;

/// <summary>
/// The opponents of an award rank match.
/// </summary>
public class EntityAwardRankAIList
{
    public List<EntityAwardRankAIInfo> aiList;
}
