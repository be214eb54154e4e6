// Unity engine stand-in: WWW and WWWForm. Real HTTP through HttpClient (a form is posted as
// multipart/form-data), file:// through the file system; a coroutine that yields it resumes once
// the answer is in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>Posts the form to url.</summary>
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            ByteArrayContent content = new ByteArrayContent(form.data);
            content.Headers.TryAddWithoutValidation("Content-Type", form.headers["Content-Type"]);
            task = Send(url, content);
        }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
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

        /// <summary>Escapes a text for a URL as a form does: spaces become '+'.</summary>
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }

        static Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (Path.IsPathRooted(url) && !url.Contains("://")))
            {
                string path = url.Contains("://") ? Uri.UnescapeDataString(url.Substring(7)) : url;
                return Task.Run(() => File.ReadAllBytes(path));
            }
            return Send(url, null);
        }

        /// <summary>A GET, or a POST of content when there is some.</summary>
        static Task<byte[]> Send(string url, HttpContent content)
        {
            return Task.Run(async () =>
            {
                using (HttpResponseMessage response = content == null ? await http.GetAsync(url) : await http.PostAsync(url, content))
                {
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase, null, response.StatusCode);
                    return await response.Content.ReadAsByteArrayAsync();
                }
            });
        }
    }

    /// <summary>Fields and files to post, as multipart/form-data.</summary>
    public class WWWForm
    {
        readonly string boundary = "----" + Guid.NewGuid().ToString("N");
        readonly MemoryStream body = new MemoryStream();

        public void AddField(string fieldName, string value)
        {
            Part("Content-Disposition: form-data; name=\"" + fieldName + "\"", Encoding.UTF8.GetBytes(value ?? ""));
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            Part("Content-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" + fileName + "\"\r\nContent-Type: " + mimeType, contents ?? new byte[0]);
        }

        void Part(string head, byte[] contents)
        {
            byte[] start = Encoding.UTF8.GetBytes("--" + boundary + "\r\n" + head + "\r\n\r\n");
            body.Write(start, 0, start.Length);
            body.Write(contents, 0, contents.Length);
            body.Write(new byte[] { 13, 10 }, 0, 2);
        }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=" + boundary } }; }
        }

        public byte[] data
        {
            get
            {
                byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                return body.ToArray().Concat(end).ToArray();
            }
        }
    }
}
