// Stand-in for the Unity engine: Time. Each frame advances a fixed step of 1/30 s times timeScale,
// so that runs repeat exactly; realtimeSinceStartup and the unscaled values advance 1/30 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        public const float frameStep = 1f / 30f;

        private static double scaledTotal, unscaledTotal;

        public static float time => (float)scaledTotal;
        public static float deltaTime { get; private set; }
        public static float unscaledTime => (float)unscaledTotal;
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = frameStep;
            unscaledTotal += 1.0 / 30.0;
            deltaTime = frameStep * timeScale;
            scaledTotal += 1.0 / 30.0 * timeScale;
        }

        internal static void Reset()
        {
            scaledTotal = unscaledTotal = 0.0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
