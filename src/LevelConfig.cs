/// <summary>
/// The settings of one race, made by RaceConfig.
/// </summary>
public class LevelConfig
{
    public int circles;
}
