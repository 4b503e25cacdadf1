// Stands in for the Unity engine: Screen, the phone's display (a landscape phone screen).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
