// Stand-in for the Java plug-in com.dratavo.fblx.GetPlatformTypeHandler, which tells the game which
// channel build it is. This is the plain build: type 0, no platform controller.
using UnityEngine;

namespace Player.Plugins
{
    public class GetPlatformTypeHandler : IJavaPlugin
    {
        public const string JavaClass = "com.dratavo.fblx.GetPlatformTypeHandler";

        public object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "getPlatformType":
                    return 0;
                default:
                    throw new UnityException("java.lang.NoSuchMethodError: " + JavaClass + "." + methodName);
            }
        }
    }
}
