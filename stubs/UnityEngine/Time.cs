// Stand-in for the Unity engine: Time. Each frame advances a fixed step of 1/30 s times timeScale,
// so that runs repeat exactly; realtimeSinceStartup and the unscaled values advance 1/30 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public const float frameStep = 1f / 30f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => time;
        public static float smoothDeltaTime => deltaTime;

        internal static float levelLoadTime;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = frameStep;
            unscaledTime += frameStep;
            deltaTime = frameStep * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
