// Stand-in for the part every channel SDK's Java plug-in shares: its sign-in dialog over the game.
// The SDK's login call opens it; the player signs in as a user (`sdk NAME`) or closes it
// (`sdk cancel`). On sign-in the channel's account server (the login server stand-in) issues the
// token that the game's login server then checks. Payment dialogs end unpaid.
using Servers;
using UnityEngine;

namespace Player.Plugins
{
    public abstract class ChannelSdk : IJavaPlugin
    {
        private readonly LoginServer accounts;
        private readonly string channel;

        protected ChannelSdk(LoginServer accounts, string channel)
        {
            this.accounts = accounts;
            this.channel = channel;
        }

        /// <summary>Whether the sign-in dialog is open.</summary>
        public bool Asking { get; private set; }

        /// <summary>The user signed in and the token issued for it (empty before a sign-in).</summary>
        public string User { get; private set; } = string.Empty;
        public string Token { get; private set; } = string.Empty;

        public abstract object Call(string methodName, object[] args);

        /// <summary>The player signs in as the user: the dialog closes and the SDK tells the game.</summary>
        public void SignIn(string user)
        {
            Asking = false;
            User = user;
            Token = accounts.IssueChannelToken(channel, user);
            SignedIn();
        }

        /// <summary>The player closes the dialog: the SDK tells the game the login was cancelled.</summary>
        public void Cancel()
        {
            Asking = false;
            Cancelled();
        }

        protected void AskSignIn() => Asking = true;

        protected abstract void SignedIn();
        protected abstract void Cancelled();

        /// <summary>The SDK's answer as the channels' callback classes read it: {"callbackType","code","data"} to Main.</summary>
        protected static void Answer(string callback, string callbackType, int code, string data)
        {
            Host.UnitySendMessage("Main", callback, "{\"callbackType\":\"" + callbackType + "\",\"code\":" + code + ",\"data\":\"" + data + "\"}");
        }

        protected UnityException NoSuchMethod(string javaClass, string methodName)
        {
            return new UnityException("java.lang.NoSuchMethodError: " + javaClass + "." + methodName);
        }
    }
}
