// Stand-in for the Java plug-in com.dratavo.fblx.uc.UCGameSdk, the UC (九游) sign-in and billing SDK.
// Like the real plug-in it answers by a JSON message to Main's UCCallbackMessage.OnUCGameSdkCallback:
// {"callbackType":"InitSDK"|"Login"|"Pay","code":0 on success,"data":the session id on login}.
// Its payment dialog always ends unpaid (code -500, the player left it).
using Servers;
using UnityEngine;

namespace Player.Plugins
{
    public class UCGameSdk : ChannelSdk
    {
        public const string JavaClass = "com.dratavo.fblx.uc.UCGameSdk";
        public const int LoginCancelled = -10, PayCancelled = -500;

        public UCGameSdk(LoginServer accounts) : base(accounts, "UC")
        {
        }

        public override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "initSDK":
                    Answer("InitSDK", 0, string.Empty);
                    return null;
                case "login":
                    AskSignIn();
                    return null;
                case "pay":
                    Answer("Pay", PayCancelled, "unpaid");
                    return null;
                case "submitExtendData":
                case "enterUserCenter":
                case "logout":
                case "exitSDK":
                    return null;
                default:
                    throw NoSuchMethod(JavaClass, methodName);
            }
        }

        protected override void SignedIn() => Answer("Login", 0, Token);

        protected override void Cancelled() => Answer("Login", LoginCancelled, "login cancelled");

        private static void Answer(string callbackType, int code, string data) => Answer("OnUCGameSdkCallback", callbackType, code, data);
    }
}
