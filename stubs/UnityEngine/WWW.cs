// Unity engine stand-in: WWW. Real HTTP through HttpClient, file:// through the file system; a coroutine
// that yields it resumes once the answer is in.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        internal static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> task;

        public WWW(string url)
        {
            this.url = url;
            task = Fetch(url);
        }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !isDone; } }

        public string error
        {
            get
            {
                if (!isDone || !task.IsFaulted) return null;
                Exception e = task.Exception.GetBaseException();
                return e is HttpRequestException h && h.StatusCode != null ? (int)h.StatusCode + " " + h.StatusCode : e.Message;
            }
        }

        public byte[] bytes { get { return isDone && !task.IsFaulted ? task.Result : new byte[0]; } }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        /// <summary>The answer as an image; a texture of the stand-in's "missing" size (8x8) when it is none.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(8, 8);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public void Dispose() { }

        static Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                return Task.Run(() => File.ReadAllBytes(path));
            }
            return Task.Run(async () =>
            {
                using (HttpResponseMessage response = await http.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase, null, response.StatusCode);
                    return await response.Content.ReadAsByteArrayAsync();
                }
            });
        }
    }
}
