public static class RaceConst
{
	public enum DriverMode
	{
		ScreenMode,
		SensorMode,
		AutoMode,
	}

	// Player top speed before / after WMCar_EngineData.AdjustSpeedByGlobalRatio; 1 until a player car is set up.
	public static float GLOBAL_SPEED_RATIO_DIV = 1f;
}
