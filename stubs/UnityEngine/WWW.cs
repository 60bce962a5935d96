// Stand-in for Unity's WWW: file:// and http:// on 127.0.0.1 only; the download is done when the object is made.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly byte[] data = new byte[0];
        public string url { get; }
        public string error { get; }
        public bool isDone => true;
        public float progress => 1f;
        public byte[] bytes => data;
        public string text
        {
            get
            {
                int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, bom, data.Length - bom);
            }
        }
        public Texture2D texture => Texture2D.FromImage(Path.GetFileNameWithoutExtension(url.Split('?')[0]), data);
        public AssetBundle assetBundle => error == null ? AssetBundle.FromZip(data) : null;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = Uri.UnescapeDataString(url.Substring(7));
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                    else error = "Couldn't open file " + path;
                    return;
                }
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Scheme != "http" || (uri.Host != "127.0.0.1" && uri.Host != "localhost"))
                {
                    error = "Couldn't resolve host name";
                    return;
                }
                var local = new UriBuilder(uri) { Host = "127.0.0.1" }.Uri;
                using (var response = http.Send(new HttpRequestMessage(HttpMethod.Get, local)))
                {
                    var ms = new MemoryStream();
                    response.Content.ReadAsStream().CopyTo(ms);
                    data = ms.ToArray();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is TaskCanceledException || e is UnauthorizedAccessException)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// The version is ignored and nothing is cached: each call downloads anew, unlike Unity,
        /// which returns a stored bundle when that version is already cached.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public void Dispose() { }
    }
}
