// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient to hosts that UNITY_HOSTS maps to this
// machine (https as plain http), file:// reads; any other host is refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// WWWForm keeps its fields in the order they are added, and a WWW given a form posts them
    /// URL-encoded instead of sending a GET; the fetch starts on a worker task in the constructor,
    /// and the properties show results only once that task has ended.
    /// </summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task _task;
        byte[] _bytes = new byte[0];
        string _error;
        AssetBundle _bundle;

        public WWW(string url) : this(url, (WWWForm)null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            _task = Task.Run(() => Fetch(url, form));
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return _task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public float progress
        {
            // Progress is 0 until the request ends and 1 after it, unlike Unity, which reports the
            // part of the download done so far.
            get { return isDone ? 1f : 0f; }
        }

        public string error
        {
            get { return isDone ? _error : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? _bytes : new byte[0]; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        /// <summary>The bundle is made once from the downloaded data, as Unity does.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (_bundle == null && isDone && _error == null)
                {
                    _bundle = AssetBundle.LoadFromMemory(_bytes);
                }
                return _bundle;
            }
        }

        /// <summary>Images are not decoded: a blank placeholder texture.</summary>
        public Texture2D texture
        {
            get { return isDone && _error == null ? new Texture2D(0, 0) : null; }
        }

        /// <summary>Sounds are not decoded: a blank placeholder clip.</summary>
        public AudioClip audioClip
        {
            get { return isDone && _error == null ? new AudioClip() : null; }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, whose Dispose aborts a running request and
        /// frees its data; here the fetch task runs on.
        /// </summary>
        public void Dispose()
        {
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    _bytes = File.ReadAllBytes(uri.LocalPath);
                    return;
                }
                Uri target = Route(uri);
                if (target == null)
                {
                    _error = "Cannot resolve destination host";
                    return;
                }
                HttpResponseMessage rsp = form == null
                    ? await _client.GetAsync(target)
                    : await _client.PostAsync(target, new FormUrlEncodedContent(form.fields));
                _bytes = await rsp.Content.ReadAsByteArrayAsync();
                if (!rsp.IsSuccessStatusCode)
                {
                    _error = (int)rsp.StatusCode + " " + rsp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
        }

        /// <summary>Where a request for this address goes: loopback as it is, a host listed in UNITY_HOSTS to its
        /// loopback port, else nowhere.</summary>
        internal static Uri Route(Uri uri)
        {
            if (uri.IsLoopback)
            {
                return uri;
            }
            string hosts = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "";
            foreach (string key in new[] { uri.Host + ":" + uri.Port, uri.Host })
            {
                foreach (string pair in hosts.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=');
                    if (kv.Length == 2 && string.Equals(kv[0], key, StringComparison.OrdinalIgnoreCase))
                    {
                        UriBuilder b = new UriBuilder(uri) { Scheme = "http" };
                        string[] hp = kv[1].Split(':');
                        b.Host = hp[0];
                        b.Port = hp.Length > 1 ? int.Parse(hp[1]) : 80;
                        return b.Uri;
                    }
                }
            }
            return null;
        }
    }
}
