// Unity engine stand-in: UnityEngine.Networking. UnityWebRequest does real HTTP through HttpClient and
// reads file:// addresses (and, as on Android's StreamingAssets, plain local paths) from the file system; a coroutine that yields SendWebRequest resumes once
// the answer is in. GetAssetBundle's handler opens the stand-in's zip bundles.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override bool isDone { get { return webRequest.isDone; } }
    }

    public class UnityWebRequest : IDisposable
    {
        Task task;
        long downloaded;

        public UnityWebRequest(string url) { this.url = url; }

        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get { return task != null && task.IsCompleted; } }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public ulong downloadedBytes { get { return (ulong)System.Threading.Interlocked.Read(ref downloaded); } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerAssetBundle() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (task == null) task = Task.Run(Fetch);
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        async Task Fetch()
        {
            MemoryStream body = new MemoryStream();
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (Path.IsPathRooted(url) && !url.Contains("://")))
                {
                    string path = url.Contains("://") ? Uri.UnescapeDataString(url.Substring(7)) : url;
                    int q = path.IndexOf('?');
                    using (Stream s = File.OpenRead(q >= 0 ? path.Substring(0, q) : path)) await Copy(s, body);
                    responseCode = 200;
                }
                else
                {
                    using (HttpResponseMessage response = await WWW.http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                    {
                        responseCode = (int)response.StatusCode;
                        using (Stream s = await response.Content.ReadAsStreamAsync()) await Copy(s, body);
                        if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot resolve destination host" : e.Message;
            }
            downloadHandler?.Receive(body.ToArray());
        }

        async Task Copy(Stream from, MemoryStream to)
        {
            byte[] buffer = new byte[16384];
            int n;
            while ((n = await from.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                to.Write(buffer, 0, n);
                System.Threading.Interlocked.Add(ref downloaded, n);
            }
        }

        public void Dispose() { }
    }

    public abstract class DownloadHandler : IDisposable
    {
        byte[] received;

        internal virtual void Receive(byte[] bytes) { received = bytes; }

        public byte[] data { get { return received; } }
        public string text { get { return received == null ? null : Encoding.UTF8.GetString(received); } }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        AssetBundle bundle;

        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            if (bytes.Length > 0) bundle = AssetBundle.LoadFromMemory(bytes);
        }

        public AssetBundle assetBundle { get { return bundle; } }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle;
        }
    }
}
