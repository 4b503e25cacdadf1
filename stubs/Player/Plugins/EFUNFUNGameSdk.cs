// Stand-in for the Java plug-in com.dratavo.fblx.efunfun.EFUNFUNGameSdk, the EFUN sign-in SDK.
// Like the real plug-in it answers by a message to Main's GameObject; it admits every account to
// the game server (code 0).
using UnityEngine;

namespace Player.Plugins
{
    public class EFUNFUNGameSdk
    {
        public const string JavaClass = "com.dratavo.fblx.efunfun.EFUNFUNGameSdk";

        public void GameServerLogin()
        {
            Host.UnitySendMessage("Main", "OnEFunFunGameSdkCallback", "{\"callbackType\":\"LoginGameServer\",\"code\":0}");
        }
    }
}
