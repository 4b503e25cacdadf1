// Stand-in for the Java plug-in com.dratavo.fblx.official.JuheGameSdk, the Juhe (聚合) aggregated
// sign-in and billing SDK. Like the real plug-in it answers by a JSON message to Main's
// JuheCallbackMessage.OnJuheGameSdkCallback (init code 2, login code 1 as JuheErrorCode reads them),
// and gives the signed-in user's id and token to the getters. Its payment dialog always ends
// unpaid (code 0).
using Servers;

namespace Player.Plugins
{
    public class JuheGameSdk : ChannelSdk
    {
        public const string JavaClass = "com.dratavo.fblx.official.JuheGameSdk";

        public JuheGameSdk(LoginServer accounts) : base(accounts, "Juhe")
        {
        }

        public override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "initSDK":
                    Answer("InitSDK", JuheErrorCode.JUHE_SDK_INIT_SUCCESS, string.Empty);
                    return null;
                case "login":
                    AskSignIn();
                    return null;
                case "getUID":
                    return User;
                case "getToken":
                case "getSessionID":
                    return Token;
                case "pay":
                    Answer("Pay", 0, "unpaid");
                    return null;
                default:
                    throw NoSuchMethod(JavaClass, methodName);
            }
        }

        protected override void SignedIn() => Answer("Login", JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS, string.Empty);

        protected override void Cancelled() => Answer("Login", -1, "login cancelled");

        private static void Answer(string callbackType, int code, string data) => Answer("OnJuheGameSdkCallback", callbackType, code, data);
    }
}
