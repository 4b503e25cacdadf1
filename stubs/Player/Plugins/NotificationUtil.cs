// Stand-in for the Java plug-in com.dratavo.fblx.NotificationUtil, the phone's local
// notifications. There is no notification tray here: every call is accepted and shows nothing.
namespace Player.Plugins
{
    public class NotificationUtil
    {
        public const string JavaClass = "com.dratavo.fblx.NotificationUtil";

        public void CancelNotifycation(params object[] args)
        {
        }

        public void SetNotification(params object[] args)
        {
        }
    }
}
