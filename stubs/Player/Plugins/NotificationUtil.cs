// Stand-in for the Java plug-in com.dratavo.fblx.NotificationUtil, the phone's local
// notifications. There is no notification tray here: setting and cancelling are accepted and show
// nothing.
using UnityEngine;

namespace Player.Plugins
{
    public class NotificationUtil : IJavaPlugin
    {
        public const string JavaClass = "com.dratavo.fblx.NotificationUtil";

        public object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "SetNotification":
                case "CancelNotifycation":
                    return null;
                default:
                    throw new UnityException("java.lang.NoSuchMethodError: " + JavaClass + "." + methodName);
            }
        }
    }
}
