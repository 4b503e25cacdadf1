// Stand-in for the Java plug-in com.dratavo.fblx.efunfun.EFUNFUNGameSdk, the EFUN sign-in SDK (also
// called by the plain build when it enters a game server). Like the real plug-in it answers by a
// JSON message to Main's EFUNFUNCallback.OnEFunFunGameSdkCallback: the sign-in dialog ("login",
// code 1 with the user's id and token; code 0 when closed), its server list (the login server's
// first game server), the game-server login (code 0: admitted), the account switch (code 1). It
// takes a share (FBShare) without posting it, and its payment dialog always ends unpaid (code 0).
using Servers;
using UnityEngine;

namespace Player.Plugins
{
    public class EFUNFUNGameSdk : ChannelSdk
    {
        public const string JavaClass = "com.dratavo.fblx.efunfun.EFUNFUNGameSdk";

        private readonly LoginServer login;

        public EFUNFUNGameSdk(LoginServer login) : base(login, "EFUN")
        {
            this.login = login;
        }

        public override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "UserLogin":
                    AskSignIn();
                    return null;
                case "GameServerLogin":
                    Answer("LoginGameServer", 0, null);
                    return null;
                case "ServerList":
                    {
                        // id, name, host, port, state, working
                        string[] server = login.GameServers[0].Split(',');
                        Answer("select_game_server", 1, "{\"serverId\":\"" + server[0] + "\",\"serverName\":\"" + server[1] + "\",\"address\":\"" + server[2] + ":" + server[3] + "\"}");
                        return null;
                    }
                case "SwitchAccount":
                    Answer("switchaccount", 1, null);
                    return null;
                case "Pay":
                    Answer("pay", 0, null);
                    return null;
                case "FBShare":
                    // The share dialog: nothing is posted; the game takes the share as made.
                case "CSCenter":
                case "BindVisitor":
                    return null;
                default:
                    throw NoSuchMethod(JavaClass, methodName);
            }
        }

        protected override void SignedIn() => Answer("login", 1, "{\"userId\":\"" + User + "\",\"token\":\"" + Token + "\",\"state\":\"0\"}");

        protected override void Cancelled() => Answer("login", 0, null);

        private static void Answer(string callbackType, int code, string data)
        {
            Host.UnitySendMessage("Main", "OnEFunFunGameSdkCallback", "{\"callbackType\":\"" + callbackType + "\",\"code\":" + code + (data == null ? "" : ",\"data\":" + data) + "}");
        }
    }
}
