// Stands in for the Unity engine: CustomYieldInstruction and WWW. WWW makes a real HTTP(S) GET,
// or a POST when given data, with the given headers (in the background: the frame goes on);
// file:// URLs and plain paths are read from disk. A coroutine that yields a WWW waits until it
// is done. error is null on success; a bad URL gives an error, never an exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>A yield instruction of its own: a coroutine waits on it while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false });
        // Requests go one at a time in the order made, as over one connection, so their answers come back in that order.
        private static readonly object s_Lock = new object();
        private static System.Threading.Tasks.Task s_Queue = System.Threading.Tasks.Task.CompletedTask;

        private readonly string m_Url;
        private readonly string m_FilePath;
        private volatile bool m_IsDone;
        private string m_Error;
        private byte[] m_Bytes = new byte[0];
        private Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        private AssetBundle m_AssetBundle;

        public WWW(string url) : this(url, (byte[])null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                m_FilePath = url.Substring("file://".Length);
                if (m_FilePath.Length > 2 && m_FilePath[0] == '/' && m_FilePath[2] == ':')
                {
                    m_FilePath = m_FilePath.Substring(1);
                }
                ReadFile();
            }
            else if (url != null && url.Length > 0 && !url.Contains("://"))
            {
                m_FilePath = url;
                ReadFile();
            }
            else
            {
                Uri uri;
                if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                {
                    Finish("<url> malformed");
                    return;
                }
                lock (s_Lock)
                    s_Queue = System.Threading.Tasks.TaskExtensions.Unwrap(s_Queue.ContinueWith(_ => Send(uri, postData, headers)));
            }
        }

        public string url { get { return m_Url; } }

        public bool isDone { get { return m_IsDone; } }

        public override bool keepWaiting { get { return !m_IsDone; } }

        /// <summary>null on success, otherwise what went wrong (an HTTP status such as "404 Not Found").</summary>
        public string error { get { return m_IsDone ? m_Error : null; } }

        public byte[] bytes { get { return m_IsDone ? m_Bytes : new byte[0]; } }

        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        /// <summary>The response's headers, keys in upper case, plus "STATUS" (the status line).</summary>
        public Dictionary<string, string> responseHeaders { get { return m_IsDone ? m_ResponseHeaders : new Dictionary<string, string>(); } }

        /// <summary>The downloaded asset bundle (a file is loaded from its path); null before done or on error.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && m_IsDone && m_Error == null)
                {
                    m_AssetBundle = m_FilePath != null ? AssetBundle.LoadFromFile(m_FilePath) : AssetBundle.LoadFromMemory(m_Bytes);
                }
                return m_AssetBundle;
            }
        }

        private void ReadFile()
        {
            try
            {
                m_Bytes = File.ReadAllBytes(m_FilePath);
                Finish(null);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Finish("Couldn't open file " + m_FilePath);
            }
        }

        private async System.Threading.Tasks.Task Send(Uri uri, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri))
                {
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> header in headers)
                        {
                            if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                request.Content.Headers.Remove(header.Key);
                                request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                            else
                            {
                                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                        }
                    }
                    using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
                    {
                        Dictionary<string, string> received = new Dictionary<string, string>();
                        received["STATUS"] = "HTTP/" + response.Version.ToString(2) + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                        {
                            received[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                        }
                        foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
                        {
                            received[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                        }
                        m_ResponseHeaders = received;
                        m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        Finish(response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                Finish(e.Message);
            }
        }

        private void Finish(string error)
        {
            m_Error = error;
            m_IsDone = true;
        }
    }
}
