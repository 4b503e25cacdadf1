// Stand-in for the login server's account database: accounts kept in memory for the life of the
// process. Guests are keyed by their device id, registered accounts by name and password.
using System.Collections.Generic;

namespace Servers
{
    public class AccountStore
    {
        public class Account
        {
            public long UserId;
            public string Password;
            public string UserCode;
            public bool IsGuest;
            /// <summary>The phone number bound at registration (the password recovery's).</summary>
            public string Phone = string.Empty;
        }

        private readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> byDevice = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> byChannel = new Dictionary<string, Account>();
        private readonly Dictionary<long, Account> byId = new Dictionary<long, Account>();
        private long nextUserId = 10001;

        private Account Create(string password)
        {
            long id = nextUserId++;
            Account account = new Account { UserId = id, Password = password, UserCode = "code" + id };
            byId[id] = account;
            return account;
        }

        /// <summary>The guest account of a device, made on its first visit.</summary>
        public Account Guest(string device)
        {
            if (!byDevice.TryGetValue(device, out Account account))
            {
                account = Create(string.Empty);
                account.IsGuest = true;
                byDevice[device] = account;
            }
            return account;
        }

        /// <summary>A new named account, or null when the name is taken.</summary>
        public Account Register(string name, string password, string phone = "")
        {
            if (byName.ContainsKey(name))
                return null;
            Account account = Create(password);
            account.Phone = phone;
            byName[name] = account;
            return account;
        }

        /// <summary>The account the login server gave this user id and code (the game server's check), else null.</summary>
        public Account Admit(string userId, string userCode)
        {
            return long.TryParse(userId, out long id) && byId.TryGetValue(id, out Account account) && account.UserCode == userCode ? account : null;
        }

        /// <summary>The account of that name, or null.</summary>
        public Account Named(string name) => byName.TryGetValue(name, out Account account) ? account : null;

        /// <summary>Whether an account is named by the phone number or has it bound.</summary>
        public bool PhoneTaken(string phone)
        {
            foreach (Account account in byName.Values)
                if (account.Phone == phone)
                    return true;
            return byName.ContainsKey(phone);
        }

        /// <summary>The account of a channel's user (a channel build's sign-in), made at its first login.</summary>
        public Account Channel(string channel, string user)
        {
            if (!byChannel.TryGetValue(channel + "/" + user, out Account account))
                byChannel[channel + "/" + user] = account = Create(string.Empty);
            return account;
        }

        /// <summary>The account when name and password match, else null.</summary>
        public Account Login(string name, string password)
        {
            return byName.TryGetValue(name, out Account account) && account.Password == password ? account : null;
        }
    }
}
