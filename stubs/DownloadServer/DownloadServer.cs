// Stand-in for the game's download server (a game's server is not rebuilt): it serves the files of
// one folder by URL path over HTTP on 127.0.0.1, whatever host name the request names (the hosts
// file points the code's hosts at this machine). The query string is ignored; a missing file is 404.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

public sealed class DownloadServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string root;

    public DownloadServer(string folder, int port = 80)
    {
        root = Path.GetFullPath(folder);
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>The number of requests answered, found or not.</summary>
    public int Requests { get; private set; }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            Answer(context);
        }
    }

    void Answer(HttpListenerContext context)
    {
        using (HttpListenerResponse response = context.Response)
        {
            string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
            Requests++;
            if (!path.StartsWith(root, StringComparison.Ordinal) || !File.Exists(path))
            {
                response.StatusCode = 404;
                return;
            }
            byte[] body = File.ReadAllBytes(path);
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }

    public void Dispose()
    {
        listener.Stop();
        listener.Close();
    }
}
