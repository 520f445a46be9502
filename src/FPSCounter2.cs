using UnityEngine;

public class FPSCounter2 : MonoBehaviour {
    public bool dynamicQuality = false;
    /// <summary>
    /// Start values are set so that the first sample replaces both the minimum and the maximum;
    /// Awake resets them, since static fields outlive this component.
    /// </summary>
    public static float minimumFPS = 200;
    public static float maximumFPS = 1;
    public static float averageFPS = 0;
    public static int totalSamples = 0;
    public static string examString = "";
	
	// How often the interval should update.  1.0f = 1 second.
	const float updateInterval = 1.0f;

	// Accumulated numbers since the last calculation
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	
	// How much time is left in the existing interval?
	private float timeleft;
	
	// The time since it was last sampled
	private float lastSample;

    private float gotIntervals = 0.0f;
	
	// Quality levels for dynamic stuffs
	public int qualityLevelDefault = 3;
    

    public bool showUI = true;
    private float fps = 15f;

    void Awake()
    {
        averageFPS = 0;
        minimumFPS = 200;
        maximumFPS = 1;
        totalSamples = 0;
    }

	void  Start()
	{
		timeleft = updateInterval;  
		lastSample = Time.realtimeSinceStartup;
	}

    public float GetFPS()
    {
        return fps;
    }

    public bool HasFPS()
    {
        // True once more than two intervals have finished, so early samples taken while loading do
        // not count.
        return gotIntervals > 2;
    }
	
	void  Update()
	{            	
		++frames;
		float newTime = Time.realtimeSinceStartup;
		float deltaTime = newTime - lastSample;
		lastSample = newTime;
		
		timeleft -= deltaTime;
		// Sums per-frame rates, not frames; accum / frames is therefore the mean of the
		// instantaneous rates, e.g. frames at 50 and 25 fps give 37.5.
		accum += 1.0f/deltaTime;
		
		// Interval ended - start new interval
		if (timeleft <= 0.0)
		{
            totalSamples += 1;
            float currentFPS = accum / frames;
            // Running mean over all intervals: with previous average 30, new sample 40 and 5
            // samples, it becomes 30 + 10 / 5 = 32.
            averageFPS = averageFPS + (currentFPS - averageFPS) / totalSamples;

            fps = currentFPS;

            if (fps < minimumFPS)
                minimumFPS = fps;
            if (fps > maximumFPS)
                maximumFPS = fps;

            timeleft = updateInterval;
            accum = 0.0f;
			frames = 0;
			
          gotIntervals += 1;
			
		}
	}
}
