// Stand-in for the web front of the game's servers: a plain HTTP listener on 127.0.0.1 that hands
// each request to the server it belongs to and writes back its reply.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Servers
{
    public abstract class HttpStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public int Port { get; }

        /// <summary>The Cookie header of the request being handled.</summary>
        protected string Cookie { get; private set; }

        /// <summary>While set (by a test), the server stops answering: every request gets 503, unhandled.</summary>
        public bool Down;

        /// <summary>Every request this server has answered, path and query as received.</summary>
        public List<string> Requests { get; } = new List<string>();

        protected HttpStandIn(int port)
        {
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Loop);
        }

        protected class Reply
        {
            public int Status = 200;
            public byte[] Body = new byte[0];
            public Dictionary<string, string> Headers = new Dictionary<string, string>();

            public static Reply Text(string text) => new Reply { Body = Encoding.UTF8.GetBytes(text) };
            public static Reply NotFound() => new Reply { Status = 404 };
        }

        protected abstract Reply Handle(string name, Dictionary<string, string> query, byte[] body);

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Serve(context);
            }
        }

        private void Serve(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                HttpListenerRequest request = context.Request;
                byte[] body;
                using (var copy = new System.IO.MemoryStream())
                {
                    request.InputStream.CopyTo(copy);
                    body = copy.ToArray();
                }
                string path = request.Url.AbsolutePath;
                lock (Requests) Requests.Add(request.Url.PathAndQuery);
                // "/login.py" is appended to a base that already ends in "/", so paths may start "//".
                string name = path.TrimStart('/');
                var query = new Dictionary<string, string>();
                string raw = request.Url.Query.TrimStart('?');
                foreach (string pair in raw.Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string key = eq < 0 ? pair : pair.Substring(0, eq);
                    query[Uri.UnescapeDataString(key)] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
                lock (this)
                {
                    Cookie = request.Headers["Cookie"] ?? string.Empty;
                    reply = Down ? new Reply { Status = 503 } : Handle(name, query, body);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(GetType().Name + ": " + e);
                reply = new Reply { Status = 500 };
            }
            try
            {
                HttpListenerResponse response = context.Response;
                response.StatusCode = reply.Status;
                foreach (var header in reply.Headers)
                    response.Headers[header.Key] = header.Value;
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
