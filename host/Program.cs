// The example that does the engine's part: it sets Application's folders, registers the code-page
// encodings that Unity's runtime has built in, builds the first scene's objects in code and runs
// the frame loop. The download server's stand-in serves its folder (stubs/DownloadServer/www, or
// DOWNLOAD_SERVER_FOLDER) on port 80 meanwhile. Usage: dotnet run --project host [-- frames]
// (no count: runs until Ctrl+C).
using System;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
    static int Main(string[] args)
    {
        string root = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_HOME") ?? "run");
        Application.dataPath = Path.Combine(root, "Assets");
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Application.persistentDataPath = Path.Combine(root, "persistent");
        Application.temporaryCachePath = Path.Combine(root, "cache");
        foreach (string dir in new[] { Application.dataPath, Application.persistentDataPath, Application.temporaryCachePath })
            Directory.CreateDirectory(dir);
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        using (new DownloadServer(Environment.GetEnvironmentVariable("DOWNLOAD_SERVER_FOLDER") ?? Path.Combine(AppContext.BaseDirectory, "www")))
        {
            BuildScene();
            Run(args.Length > 0 ? int.Parse(args[0]) : int.MaxValue);
        }
        return 0;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(16);
        }
    }

    /// <summary>The first scene's objects, as the scene file would give them.</summary>
    public static void BuildScene()
    {
        new GameObject("Coroutines").AddComponent<Coroutines>();
        new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();

        // CGResource with its dialog: a title, a message and one button.
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        GameObject dialog = UI("uiCGResource", canvas.transform);
        dialog.SetActive(false);
        CGResource resource = new GameObject("CGResource").AddComponent<CGResource>();
        resource.uiCGResource = dialog;
        resource.text_Title = UI("Title", dialog.transform).AddComponent<UnityEngine.UI.Text>();
        resource.text_Content = UI("Content", dialog.transform).AddComponent<UnityEngine.UI.Text>();
        GameObject button = UI("Button", dialog.transform);
        button.AddComponent<UnityEngine.UI.Image>();
        resource.event_Check = button.AddComponent<UIEvent>();
        resource.text_Button = UI("Text", button.transform).AddComponent<UnityEngine.UI.Text>();

        // The map scene: its orthographic main camera, the map manager, and the role manager with
        // the 2D portrait its Inspector field holds.
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        Camera camera = mainCamera.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 2.25f;
        new GameObject("MapManager").AddComponent<MapManager>();
        Role_Manager roles = new GameObject("Role_Manager").AddComponent<Role_Manager>();
        roles.m_Role_2d_base = new GameObject("Role_2d_base").AddComponent<Role_2d_base>();

        new GameObject("Lua").AddComponent<Lua>();
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    static GameObject UI(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go;
    }
}
