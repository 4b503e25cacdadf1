// Stand-in for the Java plug-in com.tencent.tmgp.fblx.TencentGameSdk, the Tencent (应用宝) sign-in
// and billing SDK with QQ and WeChat accounts. Like the real plug-in it answers by a JSON message
// to Main's TencentCallbackMessage.OnTencentGameSdkCallback (init code 1, login code 3 as that class
// reads them; 4 when the dialog is closed), and gives the signed-in user's id, token and pay keys to
// the getters (getPlatformType: 0 for a QQ sign-in, 1 for WeChat). Its payment dialog always ends
// unpaid (code 6).
using Servers;

namespace Player.Plugins
{
    public class TencentGameSdk : ChannelSdk
    {
        public const string JavaClass = "com.tencent.tmgp.fblx.TencentGameSdk";

        private int loginType;

        public TencentGameSdk(LoginServer accounts) : base(accounts, "Tencent")
        {
        }

        public override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "initSDK":
                    Answer("InitSDK", 1, string.Empty);
                    return null;
                case "login":
                    loginType = int.Parse((string)args[0]);
                    AskSignIn();
                    return null;
                case "getUID":
                    return User;
                case "getToken":
                case "getSessionID":
                    return Token;
                case "getPlatformType":
                    return loginType;
                case "getOpenkey":
                    return "paytoken-" + Token;
                case "getPf":
                    return loginType == 0 ? "qq_m_qq" : "wechat";
                case "getPfkey":
                    return "pfkey-" + User;
                case "pay":
                case "realPay":
                    Answer("Pay", 6, "unpaid");
                    return null;
                case "logout":
                    return null;
                default:
                    throw NoSuchMethod(JavaClass, methodName);
            }
        }

        protected override void SignedIn() => Answer("Login", 3, string.Empty);

        protected override void Cancelled() => Answer("Login", 4, "login cancelled");

        private static void Answer(string callbackType, int code, string data) => Answer("OnTencentGameSdkCallback", callbackType, code, data);
    }
}
