// Stand-in for the Java plug-in com.gallenex.dsdz.zq.ZhangQuGameSdk, the ZhangQu (掌趣) sign-in and
// billing SDK. Like the real plug-in it answers by a JSON message to Main's
// ZhangQuCallbackMessage.OnZhangQuGameSdkCallback (init code 2, login code 1 as ZhangQuErrorCode
// reads them), and gives the signed-in user's id and token to the getters. Its payment dialog
// always ends unpaid (code 0); switching account, the user centre and logging out from the SDK
// are not offered ("0"). The Juhe build carries the class too, for its service id only (empty
// there: the setting file's branch).
using Servers;

namespace Player.Plugins
{
    public class ZhangQuGameSdk : ChannelSdk
    {
        public const string JavaClass = "com.gallenex.dsdz.zq.ZhangQuGameSdk";
        private readonly string serviceId;

        public ZhangQuGameSdk(LoginServer accounts, string serviceId) : base(accounts, "ZhangQu")
        {
            this.serviceId = serviceId;
        }

        public override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "initSDK":
                    Answer("InitSDK", ZhangQuErrorCode.ZHANGQU_SDK_INIT_SUCCESS, string.Empty);
                    return null;
                case "login":
                    AskSignIn();
                    return null;
                case "getUID":
                case "getUserName":
                    return User;
                case "getToken":
                case "getSessionID":
                    return Token;
                case "getServiceId":
                    return serviceId;
                case "isOpenUserCenterSupport":
                case "isopenSwitchAccountSupport":
                case "isopenUserLogoutSupport":
                    return "0";
                case "pay":
                    Answer("Pay", 0, "unpaid");
                    return null;
                case "setGameInfo":
                case "logout":
                    return null;
                default:
                    throw NoSuchMethod(JavaClass, methodName);
            }
        }

        protected override void SignedIn() => Answer("Login", ZhangQuErrorCode.ZHANGQU_SDK_LOGIN_SUCCESS, string.Empty);

        protected override void Cancelled() => Answer("Login", -1, "login cancelled");

        private static void Answer(string callbackType, int code, string data) => Answer("OnZhangQuGameSdkCallback", callbackType, code, data);
    }
}
