using UnityEngine;

public class RaceGhostManager
{
    public static LevelInfo currentLevelInfo;
    public static EnvCameraManager envCameraManager;
    public static VehicleInfo heroVehicle;

    /// <summary>
    /// Keeps the race's config and racers for RaceManager and opens the loading screen.
    /// </summary>
    public static void StartNornalLevel(LevelConfig config, VehicleInfo hero, int count, bool normal)
    {
        RaceManager.levelConfig = config;
        RaceManager.IsNormal = normal;
        heroVehicle = hero;
        Constant.SceneName2Load = "RaceScene";
        Application.LoadLevel("LoadingScene");
    }
}
