using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>PhotoEditor against the headshot server stand-in on 127.0.0.1.</summary>
public class HeadshotTests : IDisposable
{
    // PhotoEditor keeps the photo folder it first saw, so every test here shares one.
    static readonly string Folder = TestSetup.NewFolder();
    readonly HeadshotServer server = new HeadshotServer();
    readonly LuaState L = new LuaState();

    public HeadshotTests()
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = Folder;
        Lua.luaState = L;
        Lua.initialized = true;
        L.DoString("UI = {} results = {} function UI.UpdateUIPhoto(r) results[#results + 1] = 'upload ' .. r end " +
                   "function UI.DeleteResult(r) results[#results + 1] = 'delete ' .. r end function take() local r = table.concat(results, ',') results = {} return r end function count() return #results end");
        string address = "http://127.0.0.1:" + server.Port + "/LBM/TW/BigHead";
        PhotoEditor.CreateObject(address, address, 60f);
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
        Lua.luaState = null;
        Lua.initialized = false;
        L.Dispose();
        server.Dispose();
    }

    /// <summary>Waits for Lua's UI to get a result, and takes it.</summary>
    string Result()
    {
        Wait(() => L.GetFunction("count").Invoke<int>() > 0);
        return L.GetFunction("take").Invoke<string>();
    }

    static void Wait(Func<bool> done) { Assert.True(TestSetup.Wait(done), "timed out"); }

    static byte[] Jpg(int width, int height)
    {
        Texture2D photo = new Texture2D(width, height);
        for (int x = 0; x < width; x++) photo.SetPixel(x, 0, Color.red);
        return photo.EncodeToJPG();
    }

    [Fact]
    public void UploadLoadAndDeleteAHeadshot()
    {
        Directory.CreateDirectory(Path.Combine(Folder, "headshot"));
        File.WriteAllBytes(Path.Combine(Folder, "headshot", "MyHeadShot.jpg"), Jpg(600, 300));
        PhotoEditor.UploadImage("1", "3", "42", "5");
        Assert.Equal("upload 9", Result());
        Texture2D stored = new Texture2D(2, 2);
        stored.LoadImage(server.Photos["1__3__42__5"]);
        Assert.Equal(512, stored.width);
        Assert.Equal(512, stored.height);

        // From the server (kept on disk), then from memory, then from disk.
        Texture2D first = null;
        PhotoEditor.loadTexture("1", "3", "42", "5", t => first = t);
        Wait(() => first != null);
        Assert.Equal(512, first.width);
        string disk = Path.Combine(Folder, "temp", "1__3__42__5");
        Assert.True(File.Exists(disk));
        Texture2D again = null;
        PhotoEditor.loadTexture("1", "3", "42", "5", t => again = t);
        Assert.Same(first, again);
        server.Photos.Clear();
        PhotoEditor.ClearPhoto();
        Texture2D fromDisk = null;
        PhotoEditor.loadTexture("1", "3", "42", "5", t => fromDisk = t);
        Wait(() => fromDisk != null);
        Assert.NotSame(first, fromDisk);
        Assert.Equal(512, fromDisk.width);

        // Several items of one key share one download and are all answered, with the first request's sex.
        server.Photos["1__3__7__2"] = Jpg(64, 64);
        List<string> answered = new List<string>();
        DownloadGameobjectTextureCallBack answer = (sex, item, texture, confirm) => answered.Add(sex + " " + item.name + " " + texture.width + " " + confirm);
        PhotoEditor.loadGameObjectTexture("1", "3", "7", 1, "2", new GameObject("a"), answer, "ok");
        PhotoEditor.loadGameObjectTexture("1", "3", "7", 0, "2", new GameObject("b"), answer, "ok");
        Wait(() => answered.Count == 2);
        Assert.Equal(new[] { "1 a 64 ok", "1 b 64 ok" }, answered);

        PhotoEditor.DeletePhoto("1", "3", "7", "2");
        Assert.Equal("delete 9", Result());
        Assert.False(server.Photos.ContainsKey("1__3__7__2"));
        Assert.False(File.Exists(Path.Combine(Folder, "temp", "1__3__7__2")));
    }

    [Fact]
    public void OverlappingLoadsAndAPickByNumbersKeepTheirOwnPhotos()
    {
        // Two photos loaded at once: each caller gets its own.
        server.Photos["1__4__1__1"] = Jpg(16, 16);
        server.Photos["1__4__2__1"] = Jpg(16, 16);
        Texture2D one = null, two = null;
        PhotoEditor.loadTexture("1", "4", "1", "1", t => one = t);
        PhotoEditor.loadTexture("1", "4", "2", "1", t => two = t);
        Wait(() => one != null && two != null);
        Assert.Equal("1__4__1__1", one.name);
        Assert.Equal("1__4__2__1", two.name);

        // A pick started with numbers uploads the picked photo under those ids.
        Directory.CreateDirectory(Path.Combine(Folder, "headshot"));
        File.WriteAllBytes(Path.Combine(Folder, "headshot", "MyHeadShot.jpg"), Jpg(64, 64));
        PhotoEditor.TakePhotoPick(4, 3, 1);
        PhotoEditor.instance.SendMessage("HeadImage", "picked");
        Assert.Equal("upload 9", Result());
        Assert.Contains(server.Photos.Keys, k => k.EndsWith("__4__3__1"));
    }

    [Fact]
    public void CacheUpkeepShrinksReplacesDropsAndDestroysTextures()
    {
        // A texture wider than 512 is kept as a 512 square, its source destroyed.
        Texture2D big = new Texture2D(1024, 512);
        PhotoEditor.AddTempTexture("1__9__9__1", big);
        Texture2D cached = null;
        PhotoEditor.loadTexture("1", "9", "9", "1", t => cached = t);
        PlayerLoop.RunFrame();
        Assert.Equal(512, cached.height);
        Assert.True(big == null);

        Texture2D newer = new Texture2D(8, 8);
        PhotoEditor.AddTempTexture("1__9__9__1", newer);
        PhotoEditor.loadTexture("1", "9", "9", "1", t => Assert.Same(cached, t));
        PhotoEditor.AddTempTexture("1__9__9__1", newer, true);
        PlayerLoop.RunFrame();
        Assert.True(cached == null);
        PhotoEditor.instance.ClearTempTexture();
        PlayerLoop.RunFrame();
        Assert.True(newer == null);

        // Dropped from memory, a photo the server lacks comes back as null.
        PhotoEditor.AddTempTexture("1__9__9__2", new Texture2D(8, 8));
        PhotoEditor.DeleteTempPic("1", "9", "9", "2");
        bool answered = false;
        PhotoEditor.loadTexture("1", "9", "9", "2", t => answered = t == null);
        Wait(() => answered);

        // The temp folder goes as a whole once it holds more files than asked.
        string temp = Path.Combine(Folder, "temp");
        if (Directory.Exists(temp)) Directory.Delete(temp, true);
        Directory.CreateDirectory(temp);
        for (int i = 0; i < 3; i++) File.WriteAllBytes(Path.Combine(temp, "x" + i), new byte[1]);
        PhotoEditor.DeleteTemp(3);
        Assert.True(Directory.Exists(temp));
        PhotoEditor.DeleteTemp(2);
        Assert.False(Directory.Exists(temp));
    }
}
