public class RaceGhostManager
{
    public static LevelInfo currentLevelInfo;
    public static EnvCameraManager envCameraManager;

    public static void StartNornalLevel(LevelConfig config, VehicleInfo hero, int racerCount, bool isNormal)
    {
    }
}
