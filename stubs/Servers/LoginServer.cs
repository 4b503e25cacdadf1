// Stand-in for the game's login server (the centre server): the centre reply with the other
// servers' addresses, the game-server list, guest and account login, registration (by name, or by
// phone with a verification code sent by text), password recovery to the bound phone, the notice,
// the client config, and the mark-point and error-report URLs, which it only records. As the
// resource server it gives the hash list of a resource branch (the package's list, with the hash of
// each file it has a newer copy of) and those copies by hash.
// Every reply is in the plain-text format the client's parsers read (DownloadManager,
// LoginManager, Main, SetUpInfoManager). The request signatures (safeMd5) are not checked.
// For the channel builds it checks the sign-in token that the channel's SDK stand-in issued
// (IssueChannelToken, standing in for the channel's own account server) and gives pay orders, which
// stay unpaid: no channel's payment stand-in ever reports one paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using FengBao.Static;

namespace Servers
{
    public class LoginServer : HttpStandIn
    {
        /// <summary>The centre URL's file name, as the setting file's centerServerAddress names it.</summary>
        public const string CenterName = "clientCenterData.py";

        public AccountStore Accounts { get; }

        /// <summary>The game servers in the list, as "id,name,host,port,state,working".</summary>
        public List<string> GameServers { get; } = new List<string>();

        /// <summary>The notices: title&amp;text&amp;order&amp;type, several split by "|".</summary>
        public string Notice = "欢迎&服务器运行正常，祝您游戏愉快！&1&0";

        /// <summary>The resource branch the centre names (empty: no newer resources), and the app version (empty: no upgrade).</summary>
        public string ResourceBranch = string.Empty, AppVersion = string.Empty;

        /// <summary>The newer copies of package files, by file name (as the package's hash list names them).</summary>
        public Dictionary<string, byte[]> Updates { get; } = new Dictionary<string, byte[]>();

        /// <summary>The text messages sent (phone, text): verification codes and recovered passwords.</summary>
        public List<KeyValuePair<string, string>> TextMessages { get; } = new List<KeyValuePair<string, string>>();
        public event Action<string, string> TextSent;
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();

        /// <summary>The channels' sign-in tokens not yet used, with the channel and its user.</summary>
        private readonly Dictionary<string, KeyValuePair<string, string>> channelTokens = new Dictionary<string, KeyValuePair<string, string>>();

        /// <summary>The pay orders made (order number, product id), none of them paid.</summary>
        public List<KeyValuePair<int, string>> PayOrders { get; } = new List<KeyValuePair<int, string>>();

        /// <summary>The channel's account server: a token for a user who signed in through the channel's SDK.</summary>
        public string IssueChannelToken(string channel, string user)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (Accounts)
                channelTokens[token] = new KeyValuePair<string, string>(channel, user);
            return token;
        }

        /// <summary>The login server on that port, its accounts kept in accountsFile (in memory without one).</summary>
        public LoginServer(int port, string accountsFile = null) : base(port)
        {
            Accounts = new AccountStore(accountsFile);
        }

        private string Base => "http://127.0.0.1:" + Port;

        protected override Reply Handle(string name, Dictionary<string, string> query, byte[] body)
        {
            lock (Accounts)
                return Answer(name, query);
        }

        private Reply Answer(string name, Dictionary<string, string> query)
        {
            if (name.StartsWith("MD5/"))
                return ResourceBranch.Length == 0 || name != "MD5/Android/md5InfoFile_" + ResourceBranch + ".txt" ? Reply.NotFound() : Reply.Text(HashList());
            if (name.StartsWith("Res/"))
            {
                byte[] copy = Updates.Values.FirstOrDefault(u => Md5(u) == name.Substring(name.LastIndexOf('/') + 1));
                return copy == null ? Reply.NotFound() : new Reply { Body = copy };
            }
            switch (name)
            {
                case CenterName:
                    // code; login server (ends in "/"); resource server; statistics server;
                    // resource branch (empty: nothing newer to download); app version (empty: no update);
                    // unused; download URL; package size.
                    return Reply.Text("100;" + Base + "/;" + Base + ";" + Base + ";" + ResourceBranch + ";" + AppVersion + ";;" + Base + "/app.apk;0");
                case "clientGameServerData.py":
                    return Reply.Text("200;" + string.Join(";", GameServers));
                case "newQuickerData.py":
                    {
                        string device = Get(query, "IDFA");
                        if (device.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.QUICKER_DEVICEUNIQUEID_CANNOT_NULL));
                        return Success(Accounts.Guest(device));
                    }
                case "login.py":
                    {
                        string user = Get(query, "userName"), password = Get(query, "passWord");
                        if (user.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL));
                        if (password.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL));
                        AccountStore.Account account = Accounts.Login(user, password);
                        return account == null ? Reply.Text(Code(EmErrorNotice.LOGIN_PASSWORD_ERROR)) : Success(account);
                    }
                case "registered.py":
                    {
                        string user = Get(query, "userName"), password = Get(query, "passWord");
                        if (user.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL));
                        if (password.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL));
                        if (password != Get(query, "confirmPassWord"))
                            return Reply.Text(Code(EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT));
                        AccountStore.Account account = Accounts.Register(user, password, Get(query, "bindPhone"));
                        return account == null ? Reply.Text(Code(EmErrorNotice.REGISTER_USENAME_USED)) : Success(account);
                    }
                case "registerFetchIdentifyCode.py":
                    {
                        string phone = Get(query, "bindPhone");
                        if (phone.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.REGISTERFETCHIDENTIFYCODE_BINDPHONE_CANNOT_NULL));
                        if (!phone.All(char.IsDigit))
                            return Reply.Text(Code(EmErrorNotice.REGISTERFETCHIDENTIFYCODE_BINDPHONE_NONUMBER));
                        if (Accounts.PhoneTaken(phone))
                            return Reply.Text(Code(EmErrorNotice.REGISTERFETCHIDENTIFYCODE_BINDPHONE_USE));
                        codes[phone] = Random.Shared.Next(100000, 1000000).ToString();
                        Text(phone, codes[phone]);
                        return Reply.Text(Code(EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC));
                    }
                case "newPhoneRegister.py":
                    {
                        string phone = Get(query, "bindPhone"), password = Get(query, "passWord"), code = Get(query, "identifyCode");
                        if (phone.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL));
                        if (!phone.All(char.IsDigit))
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER));
                        if (password.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL));
                        if (code.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL));
                        if (Accounts.PhoneTaken(phone))
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE));
                        if (!codes.TryGetValue(phone, out string issued) || issued != code)
                            return Reply.Text(Code(EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR));
                        codes.Remove(phone);
                        return Success(Accounts.Register(phone, password, phone), EmErrorNotice.NEWPHONEREGISTERED_SUCC);
                    }
                case "findPassWord.py":
                    {
                        // The bound phone gets a new password by text; the account logs in with it.
                        string user = Get(query, "userName"), phone = Get(query, "bindPhone");
                        if (user.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_USERNAME_CANNOT_NULL));
                        if (phone.Length == 0)
                            return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_BINDPHONE_CANNOT_NULL));
                        if (!phone.All(char.IsDigit))
                            return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_BINDPHONE_NONUMBER));
                        AccountStore.Account account = Accounts.Named(user);
                        if (account == null)
                            return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_USER_ISNULL));
                        if (account.Phone != phone)
                            return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_HASBIND_OTHERPHONE));
                        account.Password = Random.Shared.Next(100000, 1000000).ToString();
                        Accounts.Save();
                        Text(phone, account.Password);
                        return Reply.Text(Code(EmErrorNotice.FINDPASSWORD_SUCC));
                    }
                case "loginAndroidUC.py":
                    return ChannelLogin("UC", query, EmErrorNotice.LOGINUC_SUCC, EmErrorNotice.LOGINUC_FAIL, EmErrorNotice.LOGINUC_SDKTOKEN_CANNOT_NULL);
                case "loginAndroidZQ.py":
                    return ChannelLogin("ZhangQu", query, EmErrorNotice.LOGINZQ_SUCC, EmErrorNotice.LOGINZQ_FAIL, EmErrorNotice.LOGINZQ_SDKTOKEN_CANNOT_NULL);
                case "loginAndroidRealMi.py":
                    return ChannelLogin("Juhe", query, EmErrorNotice.LOGINJQ_SUCC, EmErrorNotice.LOGINJQ_FAIL, EmErrorNotice.LOGINJQ_SDKTOKEN_CANNOT_NULL);
                case "loginAllEFunTL.py":
                    return ChannelLogin("EFUN", query, EmErrorNotice.LOGINEFUN_SUCC, EmErrorNotice.LOGINEFUN_FAIL, EmErrorNotice.LOGINEFUN_SDKTOKEN_CANNOT_NULL);
                case "loginAndroidqq.py":
                    return ChannelLogin("Tencent", query, EmErrorNotice.LOGINTENCENT_SUCC, EmErrorNotice.LOGINTENCENT_FAIL, EmErrorNotice.LOGINTENCENT_SDKTOKEN_CANNOT_NULL);
                case "loginAndroidWeChat.py":
                    return ChannelLogin("Tencent", query, EmErrorNotice.LOGINWECHAT_SUCC, EmErrorNotice.LOGINWECHAT_FAIL, EmErrorNotice.LOGINWECHAT_SDKTOKEN_CANNOT_NULL);
                case "chargeRepeatOrderAndroidQQ.py":
                    {
                        // Tencent's check at each entry for orders paid and not yet credited: none is ever paid.
                        if (Get(query, "sdkUin").Length == 0)
                            return Reply.Text(Code(EmErrorNotice.CHARGEQQ_SDKUIN_CANNOT_NULL));
                        if (Get(query, "sdkToken").Length == 0)
                            return Reply.Text(Code(EmErrorNotice.CHARGEQQ_SDKTOKEN_CANNOT_NULL));
                        if (Get(query, "payToken").Length == 0)
                            return Reply.Text(Code(EmErrorNotice.CHARGEQQ_PAYTOKEN_CANNOT_NULL));
                        if (Get(query, "pf").Length == 0)
                            return Reply.Text(Code(EmErrorNotice.CHARGEQQ_PF_CANNOT_NULL));
                        if (Get(query, "pfKey").Length == 0)
                            return Reply.Text(Code(EmErrorNotice.CHARGEQQ_PFKEY_CANNOT_NULL));
                        return Reply.Text(Code(EmErrorNotice.CHARGEQQ_CHARGEORDERBEAN_ISNULL));
                    }
                case "chargeOrderServlet.py":
                    {
                        // A pay order for the role; the channel's SDK then takes the payment.
                        if (Get(query, "passportId").Length == 0)
                            return Reply.Text(((int)EmPayOrderReturnCode.CHARGEORDER_PASSPORTID_CANNOT_NULL).ToString());
                        if (Get(query, "humanId").Length == 0)
                            return Reply.Text(((int)EmPayOrderReturnCode.CHARGEORDER_HUMANID_CANNOT_NULL).ToString());
                        if (Get(query, "productId").Length == 0)
                            return Reply.Text(((int)EmPayOrderReturnCode.CHARGEORDER_PRODUCTID_CANNOT_NULL).ToString());
                        if (Get(query, "serverId").Length == 0)
                            return Reply.Text(((int)EmPayOrderReturnCode.CHARGEORDER_SERVERID_CANNOT_NULL).ToString());
                        int order = 70001 + PayOrders.Count;
                        PayOrders.Add(new KeyValuePair<int, string>(order, Get(query, "productId")));
                        return Reply.Text((int)EmPayOrderReturnCode.CHARGEORDER_SUCC + "&" + order);
                    }
                case "clientNotice.py":
                    return Reply.Text(Notice);
                case "clientConfigEx.py":
                    // code (7500: settings follow) | QQ group | forum | bug report address
                    return Reply.Text("7500|" + "0|" + Base + "/bbs|" + Base + "/bug");
                default:
                    // activeIDFA.py, flowUser.py, exceptionInfo.py, clientTimeout.py: recorded only.
                    return Reply.Text(string.Empty);
            }
        }

        /// <summary>
        /// The branch's hash list: its version line, then the package's lines (path/name@md5@size), each
        /// file with a newer copy under that copy's hash and size.
        /// </summary>
        private string HashList()
        {
            string[] package = File.ReadAllLines(Path.Combine(UnityEngine.Application.streamingAssetsPath, "AndroidHDmd5.txt"));
            IEnumerable<string> lines = package.Skip(1).Where(l => l.Contains('@')).Select(l =>
            {
                string file = l.Split('@')[0];
                return Updates.TryGetValue(file.Substring(file.LastIndexOf('/') + 1), out byte[] copy) ? file + "@" + Md5(copy) + "@" + copy.Length : l;
            });
            return "<" + ResourceBranch + ">\n" + string.Join("\n", lines);
        }

        private static string Md5(byte[] data) => Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();

        private static string Get(Dictionary<string, string> query, string key)
        {
            return query.TryGetValue(key, out string value) ? value : string.Empty;
        }

        /// <summary>
        /// A channel's sign-in: the token must be one the channel issued (once), and a user id, when
        /// sent, the token's user; the channel's user gets an account of its own.
        /// </summary>
        private Reply ChannelLogin(string channel, Dictionary<string, string> query, EmErrorNotice success, EmErrorNotice fail, EmErrorNotice noToken)
        {
            string token = Get(query, "sdkToken"), user = Get(query, "sdkUin");
            if (token.Length == 0)
                return Reply.Text(Code(noToken));
            if (!channelTokens.TryGetValue(token, out KeyValuePair<string, string> signedIn) || signedIn.Key != channel || (user.Length > 0 && user != signedIn.Value))
                return Reply.Text(Code(fail));
            channelTokens.Remove(token);
            return Success(Accounts.Channel(channel, signedIn.Value), success);
        }

        private static string Code(EmErrorNotice code) => ((int)code).ToString();

        /// <summary>code&amp;userID&amp;userCode, with no servers played before.</summary>
        private static Reply Success(AccountStore.Account account, EmErrorNotice code = EmErrorNotice.LOGIN_SUCC)
        {
            return Reply.Text(Code(code) + "&" + account.UserId + "&" + account.UserCode);
        }

        /// <summary>Stand-in for the text-message service: the message goes to whoever listens (the player prints it).</summary>
        private void Text(string phone, string text)
        {
            TextMessages.Add(new KeyValuePair<string, string>(phone, text));
            TextSent?.Invoke(phone, text);
        }
    }
}
