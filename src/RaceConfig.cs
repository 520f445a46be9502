public class RaceConfig
{
    public static LevelConfig GetLevelConfig(LevelInfo levelInfo, VehicleInfo hero)
    {
        LevelConfig config = new LevelConfig();
        config.circles = levelInfo.RoundAmount;
        return config;
    }
}
