// Stand-in for the login server's account database: accounts kept in a file (JSON) when it is given
// one, so that they outlive the process, else in memory. Guests are keyed by their device id,
// registered accounts by name and password, channel users by channel and user.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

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
        private readonly string file;

        /// <summary>What the file holds.</summary>
        private class Saved
        {
            public long Next { get; set; }
            public Dictionary<string, Account> ByName { get; set; }
            public Dictionary<string, Account> ByDevice { get; set; }
            public Dictionary<string, Account> ByChannel { get; set; }
        }

        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>The accounts of the file (none yet when it does not exist), kept in it; in memory only without one.</summary>
        public AccountStore(string file = null)
        {
            this.file = file;
            if (file == null || !File.Exists(file))
                return;
            Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(file), Json);
            nextUserId = saved.Next;
            foreach (var (from, to) in new[] { (saved.ByName, byName), (saved.ByDevice, byDevice), (saved.ByChannel, byChannel) })
                foreach (var pair in from)
                    byId[(to[pair.Key] = pair.Value).UserId] = pair.Value;
        }

        /// <summary>Writes the accounts to the file, after each change.</summary>
        public void Save()
        {
            if (file == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(new Saved { Next = nextUserId, ByName = byName, ByDevice = byDevice, ByChannel = byChannel }, Json));
        }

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
                Save();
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
            Save();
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
            {
                byChannel[channel + "/" + user] = account = Create(string.Empty);
                Save();
            }
            return account;
        }

        /// <summary>The account when name and password match, else null.</summary>
        public Account Login(string name, string password)
        {
            return byName.TryGetValue(name, out Account account) && account.Password == password ? account : null;
        }
    }
}
