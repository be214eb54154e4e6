using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The map tests' data: sprite pictures, the event tables, and the map scene (camera, MapManager,
/// Role_Manager) rebuilt from scratch.
/// </summary>
static class MapSceneData
{
    /// <summary>Adds a one-colour picture imported as a sprite (its .meta says so), width by height pixels.</summary>
    internal static void AddSprite(Dictionary<string, byte[]> bundle, string name, int width, int height, byte red)
    {
        Texture2D texture = new Texture2D(width, height);
        Color32[] pixels = new Color32[width * height];
        for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(red, 0, 0, 255);
        texture.SetPixels32(pixels);
        bundle[name + ".png"] = texture.EncodeToPNG();
        bundle[name + ".png.meta"] = Encoding.UTF8.GetBytes("TextureImporter:\n  textureType: 8\n");
    }

    internal static byte[] Bytes(Action<BinaryWriter> write)
    {
        MemoryStream ms = new MemoryStream();
        using (BinaryWriter w = new BinaryWriter(ms)) write(w);
        return ms.ToArray();
    }

    /// <summary>A teleport event (Client_k2 record): base 1, kind 1, at tile (x, y) of screen, door kind, to target.</summary>
    internal static Action<BinaryWriter> Teleport(int evtId, int screen, ushort x, ushort y, ushort doorKind, int target)
    {
        return w =>
        {
            w.Write(evtId); w.Write((byte)1); w.Write((byte)1); w.Write(screen);
            w.Write(x); w.Write(y); w.Write(x); w.Write(y);
            w.Write(target); w.Write(doorKind); w.Write((byte)0); w.Write(0); w.Write((byte)0);
        };
    }

    /// <summary>An NPC record (Client_Npc) with its id, name and event id; the other fields zero.</summary>
    internal static Action<BinaryWriter> Npc(int npcId, string name, int eventId)
    {
        return w =>
        {
            w.Write(npcId); w.Write((ushort)0); w.Write(eventId);
            byte[] text = Encoding.UTF8.GetBytes(name);
            w.Write((byte)text.Length); w.Write(text);
            w.Write(new byte[2 + 2 + 4 + 5 + 6 + 4 + 2 + 3 + 8 + 1]);
            w.Write(npcId * 10); w.Write(new byte[4 + 4 + 4 + 4 + 4]);
        };
    }

    /// <summary>
    /// The nine event tables as Event_Data reads them: a count, then the records (of Client_k2, the
    /// events, and Client_Npc as given); the rest empty, k3 and k4 holding one record past their count.
    /// </summary>
    internal static Dictionary<string, byte[]> EventTables(Action<BinaryWriter>[] events, Action<BinaryWriter>[] npcs)
    {
        Func<Action<BinaryWriter>[], byte[]> table = records => Bytes(w => { w.Write(records.Length); foreach (var r in records) r(w); });
        var tables = new[] { "k1", "k5", "k6", "k7", "EvtExplain" }.ToDictionary(n => "Client_" + n + ".bytes", n => table(new Action<BinaryWriter>[0]));
        tables["Client_k2.bytes"] = table(events);
        tables["Client_k3.bytes"] = new byte[4 + 22];
        tables["Client_k4.bytes"] = new byte[4 + 5];
        tables["Client_Npc.bytes"] = table(npcs);
        return tables;
    }

    /// <summary>
    /// A new map scene on a 1280 by 720 screen, as the scene file gives it (an orthographic main
    /// camera of size 2.25, MapManager, Role_Manager with its 2D portrait), the last one gone.
    /// </summary>
    internal static void NewScene()
    {
        PlayerLoop.Reset();
        MapManager.PrepareReload();
        Role_Manager.initialized = Role_Manager.initializzing = false;
        Event_Data.initialized = Event_Data.initializzing = false;
        ManPicFileManager.ClearManPic();
        Screen.width = 1280;
        Screen.height = 720;
        Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 2.25f;
        new GameObject("MapManager").AddComponent<MapManager>();
        new GameObject("Role_Manager").AddComponent<Role_Manager>().m_Role_2d_base = new GameObject("Role_2d_base").AddComponent<Role_2d_base>();
    }
}
