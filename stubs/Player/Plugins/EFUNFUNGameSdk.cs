// Stand-in for the Java plug-in com.dratavo.fblx.efunfun.EFUNFUNGameSdk, the EFUN sign-in SDK.
// Like the real plug-in it answers by a message to Main's GameObject; it admits every account to
// the game server (code 0), and takes a share (FBShare) without posting it.
using UnityEngine;

namespace Player.Plugins
{
    public class EFUNFUNGameSdk : IJavaPlugin
    {
        public const string JavaClass = "com.dratavo.fblx.efunfun.EFUNFUNGameSdk";

        public object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "GameServerLogin":
                    Host.UnitySendMessage("Main", "OnEFunFunGameSdkCallback", "{\"callbackType\":\"LoginGameServer\",\"code\":0}");
                    return null;
                case "FBShare":
                    // The share dialog: nothing is posted; the game takes the share as made.
                    return null;
                default:
                    throw new UnityException("java.lang.NoSuchMethodError: " + JavaClass + "." + methodName);
            }
        }
    }
}
