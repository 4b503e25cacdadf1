// Stand-in for the Java plug-in com.dratavo.fblx.GetPlatformTypeHandler, which tells the game which
// channel build it is. This is the plain build: type 0, no platform controller.
namespace Player.Plugins
{
    public class GetPlatformTypeHandler
    {
        public const string JavaClass = "com.dratavo.fblx.GetPlatformTypeHandler";

        public int getPlatformType()
        {
            return 0;
        }
    }
}
