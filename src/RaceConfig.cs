/// <summary>
/// Builds a new LevelConfig per race by copying the level's track, laps, direction, race type and
/// pass times.
/// </summary>
public class RaceConfig
{
    public static LevelConfig GetLevelConfig(LevelInfo levelInfo, VehicleInfo hero)
    {
        LevelConfig config = new LevelConfig();
        config.track = levelInfo.TrackInfo;
        config.circles = levelInfo.RoundAmount;
        config.isReverse = levelInfo.IsReverse;
        // 0 fast lap, 1 time limit, 2 overtake.
        config.mode = (RaceManager.RACE_MODE)levelInfo.RaceType.Id;
        config.timeLimits = levelInfo.TimeLimitPassStandard;
        return config;
    }
}
