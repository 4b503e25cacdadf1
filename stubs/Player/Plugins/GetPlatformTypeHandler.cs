// Stand-in for the Java plug-in com.dratavo.fblx.GetPlatformTypeHandler, which tells the game which
// channel build it is: the type the player was started with (--platform N), 0 for the plain build,
// which has no platform controller.
using UnityEngine;

namespace Player.Plugins
{
    public class GetPlatformTypeHandler : IJavaPlugin
    {
        public const string JavaClass = "com.dratavo.fblx.GetPlatformTypeHandler";

        private readonly int platformType;

        public GetPlatformTypeHandler(int platformType)
        {
            this.platformType = platformType;
        }

        public object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "getPlatformType":
                    return platformType;
                default:
                    throw new UnityException("java.lang.NoSuchMethodError: " + JavaClass + "." + methodName);
            }
        }
    }
}
