/// <summary>
/// The settings of one race, made by RaceConfig.
/// </summary>
public class LevelConfig
{
    public TrackInfo track;
    public int circles;
    public bool isReverse;
    public RaceManager.RACE_MODE mode;
    // Pass times in seconds for three, two and one star.
    public float[] timeLimits;
}
