// Stand-in for the headshot server that PhotoEditor talks to (a game's server is not rebuilt). It
// listens on 127.0.0.1 and answers, whatever the path before them: ".../AvatarUpLoad/PlayerAvatar.php"
// (a multipart form with photoKind, serverID, playerID, ver and the photo in fileUpload) stores the
// photo under its key kind__server__player__ver and answers "9", or "7" when the form has no photo;
// ".../AvatarUpLoad/delete.php" (the same fields) deletes the key's photo and answers "9", or "7" when
// there was none; ".../Avatar/<key>.jpg" serves the photo back, or 404. Query strings are ignored.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public sealed class HeadshotServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();

    /// <summary>Listens on 127.0.0.1 at a free port (read Port).</summary>
    public HeadshotServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public int Port { get; private set; }

    /// <summary>The stored photos by key.</summary>
    public ConcurrentDictionary<string, byte[]> Photos { get; } = new ConcurrentDictionary<string, byte[]>();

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
            string path = context.Request.Url.AbsolutePath;
            string answer;
            byte[] photo;
            if (path.EndsWith("/AvatarUpLoad/PlayerAvatar.php") || path.EndsWith("/AvatarUpLoad/delete.php"))
            {
                Dictionary<string, byte[]> form = ReadForm(context.Request);
                string key = string.Join("__", new[] { "photoKind", "serverID", "playerID", "ver" }.Select(f => form.TryGetValue(f, out byte[] v) ? Encoding.UTF8.GetString(v) : ""));
                if (path.EndsWith("delete.php")) answer = Photos.TryRemove(key, out photo) ? "9" : "7";
                else if (form.TryGetValue("fileUpload", out photo) && photo.Length > 0) { Photos[key] = photo; answer = "9"; }
                else answer = "7";
            }
            else if (path.Contains("/Avatar/") && Photos.TryGetValue(Path.GetFileNameWithoutExtension(path), out photo))
            {
                response.OutputStream.Write(photo, 0, photo.Length);
                return;
            }
            else
            {
                response.StatusCode = 404;
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            response.OutputStream.Write(body, 0, body.Length);
        }
    }

    /// <summary>The parts of a multipart/form-data body by name.</summary>
    static Dictionary<string, byte[]> ReadForm(HttpListenerRequest request)
    {
        Dictionary<string, byte[]> form = new Dictionary<string, byte[]>();
        Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
        if (!boundary.Success) return form;
        MemoryStream ms = new MemoryStream();
        request.InputStream.CopyTo(ms);
        // Latin-1 keeps every byte as one char, so the photo's bytes come back whole.
        string body = Encoding.Latin1.GetString(ms.ToArray());
        foreach (string part in body.Split("--" + boundary.Groups[1].Value))
        {
            int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            Match name = Regex.Match(head < 0 ? "" : part.Substring(0, head), "name=\"([^\"]*)\"");
            if (!name.Success || !part.EndsWith("\r\n")) continue;
            form[name.Groups[1].Value] = Encoding.Latin1.GetBytes(part.Substring(head + 4, part.Length - head - 6));
        }
        return form;
    }

    public void Dispose()
    {
        listener.Stop();
        listener.Close();
    }
}
