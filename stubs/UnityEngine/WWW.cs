// Stand-in for the Unity engine (UnityEngine assembly): WWW, WWWForm and (in UnityEngine.Networking)
// UnityWebRequest, doing real HTTP with HttpClient (and reading files for file:// or plain paths),
// so the game talks to its server stand-in on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>The transfer behind WWW and UnityWebRequest: runs in the background; isDone turns
    /// true when the answer (or the failure) is in.</summary>
    internal sealed class HttpTransfer
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        internal volatile bool done;
        internal byte[] data = new byte[0];
        internal string error;
        internal long status;
        internal Dictionary<string, string> headers = new Dictionary<string, string>();

        internal HttpTransfer(string url, string method, byte[] body, IDictionary<string, string> requestHeaders)
        {
            if (IsFile(url)) ReadFile(url);
            else Task.Run(() => Send(url, method, body, requestHeaders));
        }

        static bool IsFile(string url)
        {
            return url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("/", StringComparison.Ordinal)
                || (url.Length > 2 && url[1] == ':' && (url[2] == '/' || url[2] == '\\'));
        }

        void ReadFile(string url)
        {
            string path = url;
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(5);
                while (path.StartsWith("//", StringComparison.Ordinal)) path = path.Substring(1);
                path = Uri.UnescapeDataString(path);
            }
            try
            {
                data = File.ReadAllBytes(path);
                status = 200;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                error = "Couldn't open file " + path;
            }
            done = true;
        }

        async Task Send(string url, string method, byte[] body, IDictionary<string, string> requestHeaders)
        {
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (body != null) req.Content = new ByteArrayContent(body);
                    string contentType = null;
                    if (requestHeaders != null)
                        foreach (KeyValuePair<string, string> h in requestHeaders)
                        {
                            if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    if (req.Content != null)
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                    using (HttpResponseMessage res = await client.SendAsync(req).ConfigureAwait(false))
                    {
                        byte[] bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        Dictionary<string, string> hs = new Dictionary<string, string>();
                        hs["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
                        foreach (KeyValuePair<string, IEnumerable<string>> h in res.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        foreach (KeyValuePair<string, IEnumerable<string>> h in res.Content.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        headers = hs;
                        status = (long)res.StatusCode;
                        data = bytes;
                        if ((int)res.StatusCode >= 400) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e is TaskCanceledException ? "Request timeout" : e.GetBaseException().Message;
            }
            done = true;
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpTransfer transfer;
        AssetBundle bundle;

        public WWW(string url) : this(url, null, null, "GET") { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers, "POST") { }

        public WWW(string url, byte[] postData) : this(url, postData, null, "POST") { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, "POST") { }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, string method)
        {
            this.url = url;
            transfer = new HttpTransfer(url, postData == null ? "GET" : method, postData, headers);
        }

        public string url { get; private set; }

        public bool isDone { get { return transfer.done; } }

        /// <summary>
        /// Progress jumps straight from 0 to 1 when the transfer finishes, unlike Unity, whose WWW
        /// reports the fraction downloaded so far.
        /// </summary>
        public float progress { get { return transfer.done ? 1f : 0f; } }

        public override bool keepWaiting { get { return !transfer.done; } }

        public string error { get { return transfer.done ? transfer.error : null; } }

        public byte[] bytes { get { return transfer.done ? transfer.data : new byte[0]; } }

        public string text { get { return transfer.done ? Resources.DecodeText(transfer.data) : ""; } }

        public Dictionary<string, string> responseHeaders { get { return transfer.headers; } }

        /// <summary>The downloaded data read as an asset bundle (see Resources for its format).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && transfer.done && transfer.error == null)
                    bundle = AssetBundle.LoadFromMemory(transfer.data, Path.GetFileName(url));
                return bundle;
            }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                if (transfer.done) t.LoadImage(transfer.data);
                return t;
            }
        }

        /// <summary>
        /// Disposing does nothing in this stub: the background transfer runs on to completion,
        /// whereas Unity's WWW aborts the download and frees it.
        /// </summary>
        public void Dispose() { }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

        public void AddField(string fieldName, string value, Encoding e)
        {
            fields.Add(new KeyValuePair<string, string>(System.Web.HttpUtility.UrlEncode(fieldName, e), System.Web.HttpUtility.UrlEncode(value ?? "", e)));
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        /// <summary>The form encoded as a request body (url-encoded, each field in its encoding).</summary>
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(f.Key).Append('=').Append(f.Value);
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        public override string ToString() { return Encoding.UTF8.GetString(data); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal HttpTransfer transfer;

        public byte[] data { get { return transfer != null && transfer.done ? transfer.data : null; } }

        public string text { get { return transfer != null && transfer.done ? Resources.DecodeText(transfer.data) : null; } }

        public bool isDone { get { return transfer != null && transfer.done; } }

        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal HttpTransfer transfer;

        internal override bool CheckDone() { return transfer != null && transfer.done; }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        HttpTransfer transfer;
        byte[] body;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            // Every request gets a DownloadHandler here, unlike Unity, where this constructor
            // leaves downloadHandler null and only Get and Post attach a buffer handler.
            downloadHandler = new DownloadHandler();
        }

        public string url { get; set; }

        public string method { get; set; }

        /// <summary>
        /// The timeout is stored but never read; every transfer uses the HttpClient's fixed 30
        /// second limit, whereas Unity aborts after this many seconds, with 0 meaning no limit.
        /// </summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST") { body = formData.data };
            foreach (KeyValuePair<string, string> h in formData.headers) r.requestHeaders[h.Key] = h.Value;
            return r;
        }

        public AsyncOperation Send()
        {
            transfer = new HttpTransfer(url, method, body, requestHeaders);
            downloadHandler.transfer = transfer;
            return new Operation(transfer);
        }

        public bool isDone { get { return transfer != null && transfer.done; } }

        public string error { get { return isDone ? transfer.error : null; } }

        /// <summary>
        /// Dispose is empty here, so a running transfer is not cancelled, unlike Unity, which
        /// aborts the request and releases its resources.
        /// </summary>
        public void Dispose() { }

        sealed class Operation : UnityWebRequestAsyncOperation
        {
            internal Operation(HttpTransfer t) { transfer = t; }
        }
    }
}
