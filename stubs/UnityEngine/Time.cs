// Stands in for UnityEngine.Time: simulated time advanced by the frame loop in fixed steps; real time
// also passes within a frame: half a step between the Start calls and the updates.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real, level;
        internal static int frames;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return Engine.Step * timeScale; } }
        public static float fixedDeltaTime { get { return Engine.Step; } }
        public static float realtimeSinceStartup { get { return (float)real; } }
        public static float timeSinceLevelLoad { get { return (float)level; } }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset()
        {
            now = real = level = 0;
            frames = 0;
            timeScale = 1f;
        }

        internal static void Advance()
        {
            now += deltaTime;
            level += deltaTime;
            real += Engine.Step / 2;
            frames++;
        }
    }
}
