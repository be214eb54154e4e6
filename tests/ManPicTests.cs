using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>Character pictures: picture files, their display, 2D portraits, and frame animation.</summary>
public class ManPicTests : IDisposable
{
    const int cRest = (int)eNpc_Action.Action_Rest, cUnder = (int)eDirection.under;

    public void Dispose()
    {
        PlayerLoop.Reset();
        ManPicFileManager.ClearManPic();
    }

    static byte[] Pixels(int width, int height, byte red)
    {
        byte[] rgba = new byte[width * height * 4];
        for (int i = 0; i < rgba.Length; i += 4) { rgba[i] = red; rgba[i + 3] = 255; }
        return rgba;
    }

    /// <summary>
    /// A picture file as ManPicFile reads it, with one animation (resting, facing under): two 10 by
    /// 10 frames, red 11 and 22, shown at (0, 0) in a show size of 10 (or the given size) square,
    /// their pixels zlib-packed.
    /// </summary>
    static string PictureFile(string name, ushort show = 10)
    {
        byte[] file = MapSceneData.Bytes(w =>
        {
            w.Write(1u);
            for (int i = 0; i < 13 * 8; i++) w.Write((ushort)(i == cRest * 8 + cUnder ? 1 : 0));
            w.Write(1);
            w.Write(0); w.Write(0); w.Write(100u); w.Write((byte)2); w.Write((sbyte)0);
            for (byte frame = 1; frame <= 2; frame++)
            {
                MemoryStream packed = new MemoryStream();
                using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal)) z.Write(Pixels(10, 10, (byte)(11 * frame)));
                w.Write((byte)1); w.Write(new byte[40]); w.Write(0); w.Write(0); w.Write(show); w.Write(show);
                w.Write(0); w.Write(0u); w.Write(0); w.Write((ushort)10); w.Write((ushort)10);
                w.Write((uint)packed.ToArray().Length); w.Write(400u); w.Write(packed.ToArray());
            }
        });
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Application.persistentDataPath, name)));
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), file);
        return name;
    }

    [Fact]
    public void PictureFilesDecodeIntoFramesSpritesAndAtlasesAndAreFreedByTheirUseCount()
    {
        Application.persistentDataPath = TestSetup.NewFolder();
        List<object> answers = new List<object>();
        ManPicRequestLoadCallback answer = (name, file, args) => { answers.Add(file); answers.Add(args[0]); };
        ManPicFileManager.LoadManPic(PictureFile("man/a.mpf"), answer, 7);
        ManPicFileManager.LoadManPic("man/none.mpf", answer, 8);
        // A file not on disk is asked for over the web: the call returns at once, the answer comes in a later frame.
        Assert.Equal(2, answers.Count);
        TestSetup.RunFrames(() => answers.Count == 4);
        ManPicFile pic = (ManPicFile)answers[0];
        Assert.Equal(new object[] { 7, null, 8 }, answers.Skip(1));
        Assert.True(pic.m_bLoad);
        Assert.Equal(new[] { 2, 0, 10 }, new[] { pic.GetFrameCount(cRest, cUnder), pic.GetFrameCount(cRest, 0), pic.GetShowPicWidth(cRest, cUnder) });

        // Frame 2 drawn into a 16 by 16 buffer: its bottom row lands on the buffer's row 6.
        byte[] raw = new byte[16 * 16 * 4];
        Assert.True(pic.SetRawToTexture(raw, 0, 16, 16, cRest, cUnder, 1));
        Assert.Equal(new byte[] { 0, 22 }, new[] { raw[(5 * 16) * 4], raw[(6 * 16) * 4] });

        // With 16-pixel atlases each padded frame takes an atlas of its own.
        ManPic_Role_Show.RoleAtlasSize = 16;
        try { pic.LoadAllAsSprite(); }
        finally { ManPic_Role_Show.RoleAtlasSize = 512; }
        Sprite first = pic.GetSprite(cRest, cUnder, 0), second = pic.GetSprite(cRest, cUnder, 1);
        Assert.NotSame(first.texture, second.texture);
        Assert.Equal(new Rect(0, 0, 10, 10), second.rect);
        Assert.Equal(22, ((Color32)second.texture.GetPixel(9, 9)).r);

        // A second user shares the file; it is freed only when both have let it go.
        ManPicFileManager.LoadManPic("man/a.mpf", answer, 9);
        Assert.Same(pic, answers[4]);
        bool[] loaded = new bool[2];
        for (int i = 0; i < 2; i++)
        {
            ManPicFileManager.UnUseManPic("man/a.mpf");
            ManPicFileManager.ClearUnusedManPic();
            loaded[i] = pic.m_bLoad;
        }
        Assert.Equal(new[] { true, false }, loaded);
    }

    [Fact]
    public void ARolesPictureShowsItsFramesInEachModeAndAnNpcItsOwn()
    {
        MapSceneData.NewScene();
        Application.persistentDataPath = TestSetup.NewFolder();
        PictureFile("man/a.mpf");
        Role_Manager.Initialize();
        ManPic_Role_Show show = Role_Manager.CreateManPicShow();
        show.ManID = 1;
        show.Red3dSetDir(eDirection.under);
        show.SetManPicDataFile((int)eManPicFile.mpf_dress, 1, "man/a.mpf");
        for (int i = 0; i < 3; i++) PlayerLoop.RunFrame();

        // One texture: the next frame (red 22) drawn 64 pixels right of and 64 below its place.
        show.SetUpdateAction(show.ManPic_Show_Mode_SingleSprite_Initialize, show.ManPic_Show_Mode_SingleSprite_Update, null);
        show.ManPic_Show_Update();
        Texture2D whole = show.MapRender.sprite.texture;
        Assert.Equal(new byte[] { 22, 0 }, new[] { Pixel(whole, 64, 182).r, Pixel(whole, 64, 181).a });
        show.ManPic_Show_Update();
        Assert.Equal(11, Pixel(whole, 73, 191).r);

        // An atlas: each frame only as big as its picture, its pivot on the texture's top-left corner.
        show.SetUpdateAction(null, show.ManPic_Show_Mode_Atlas_Update, show.ManPic_Show_Mode_Atlas_Clear);
        show.ManPic_Show_Update();
        Sprite cut = show.MapRender.sprite;
        Assert.Equal(new object[] { 10f, 10f, new Vector2(-64, 74), (byte)22 }, new object[] { cut.rect.width, cut.rect.height, cut.pivot, Pixel(cut.texture, (int)cut.rect.x, (int)cut.rect.y).r });
        Assert.EndsWith("_Atlas", cut.texture.name);

        // A renderer per layer: dress slot 1 shows the file's own sprite, placed by the role offset.
        show.SetUpdateAction(show.ManPic_Show_Mode_MultiRenderer_Initialize, show.ManPic_Show_Mode_MultiRenderer_Update, show.ManPic_Show_Mode_MultiRenderer_Clear);
        show.ManPic_Show_Update();
        SpriteRenderer dress = MapTests.Child(show.transform, "r_dressPic_1").GetComponent<SpriteRenderer>();
        Assert.True(dress.enabled && !show.MapRender.enabled && !MapTests.Child(show.transform, "r_dressPic_0").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("a_0_0", dress.sprite.name);
        MapTests.Near(new Vector3(0.64f, -0.63f, dress.transform.localPosition.z), dress.transform.localPosition);

        // Another file in slot 1 is taken once: when the slot goes back to the first file, it is freed.
        PictureFile("man/b.mpf");
        show.SetManPicDataFile((int)eManPicFile.mpf_dress, 1, "man/b.mpf");
        ManPicFile other = null;
        ManPicFileManager.LoadManPic("man/b.mpf", (name, file, args) => other = file);
        ManPicFileManager.UnUseManPic("man/b.mpf");
        show.SetManPicDataFile((int)eManPicFile.mpf_dress, 1, "man/a.mpf");
        ManPicFileManager.ClearUnusedManPic();
        Assert.False(other.m_bLoad);

        // A pooled NPC shows its NPC file, placed by it, and its role learns the place.
        Role_3d_base npc = Role_Manager.instance.GetNpc(0);
        npc.Red3dSetDir(eDirection.under);
        npc.SetNpcId(5);
        using (LuaState L = new LuaState())
        {
            L.DoString("function placed(args) got = args end function Got() return got end");
            npc.SetFixPosCallback(L.GetFunction("placed"), "npc");
            Role_Manager.Get_ManPic_Role_Show(2, 0).SetManPicDataFile((int)eManPicFile.mpf_Npc, 0, "man/a.mpf");
            Assert.Equal(new object[] { "npc" }, L.GetFunction("Got").LazyCall()[0]);
        }
        npc.Role_3d_Update();
        MapTests.Near(new Vector3(-0.49f, 0.49f, 0), npc.m_FixPos);
        Assert.Equal(22, Pixel(npc.GetManPicShow().MapRender.sprite.texture, 64, 182).r);

        // A role's figure showing an NPC of show size 300 draws it into a texture of that size.
        ManPic_Role_Show big = Role_Manager.CreateManPicShow();
        big.Red3dSetDir(eDirection.under);
        big.SetShowNpcId(7);
        big.SetManPicDataFile((int)eManPicFile.mpf_Npc, 0, PictureFile("man/big.mpf", 300));
        big.SetUpdateAction(big.ManPic_Show_Mode_SingleSprite_Initialize, big.ManPic_Show_Mode_SingleSprite_Update, null);
        big.ManPic_Show_Update();
        Assert.Equal(new[] { 300, 22 }, new int[] { big.MapRender.sprite.texture.width, Pixel(big.MapRender.sprite.texture, 180, 235).r });
    }

    static Color32 Pixel(Texture2D texture, int x, int y) { return texture.GetPixel(x, y); }

    /// <summary>A 2D picture file (Role_3d_Reader's): one 200 by 300 picture at (90, 0), pixel (x, y) red x and green y plus tint.</summary>
    static byte[] Portrait(byte tint)
    {
        return MapSceneData.Bytes(w =>
        {
            w.Write(90); w.Write(0); w.Write(0u); w.Write((byte)1); w.Write((sbyte)0); w.Write((byte)1);
            w.Write(new byte[40]); w.Write(0); w.Write(0); w.Write((ushort)200); w.Write((ushort)300);
            w.Write(0); w.Write(0u); w.Write(0); w.Write((byte)255);
            w.Write((ushort)200); w.Write((ushort)300); w.Write((ushort)0); w.Write((ushort)0);
            for (int y = 0; y < 300; y++) for (int x = 0; x < 200; x++) w.Write(new byte[] { (byte)x, (byte)(y + tint), 0, 255 });
        });
    }

    [Fact]
    public void The2dPortraitDrawsItsPicturesAndCutsTheHeads()
    {
        MapSceneData.NewScene();
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "man2d/role", new Dictionary<string, byte[]> { { "front.bytes", Portrait(0) }, { "back.bytes", Portrait(5) } } } });
        UnityEngine.UI.RawImage[] images = Enumerable.Range(0, 4).Select(i => new GameObject("image").AddComponent<UnityEngine.UI.RawImage>()).ToArray();
        Role_Manager.SetRole2dRawRender(images[0]);
        Role_2d_base portrait = Role_Manager.instance.m_Role_2d_base;
        portrait.Load2dPic("front", "man2d/role", 1);
        portrait.Load2dPic("back", "man2d/role", 2);
        portrait.Sed2dPicRawdata();
        Role_Manager.GetRole2DBackPic(images[1]);
        Role_Manager.Draw2DBigHead(images[2]);
        Role_Manager.Draw2DBigHeadBack(images[3]);

        // The picture's first row lands 300 rows below the top; the heads are cut at (100, 395).
        Texture2D front = (Texture2D)images[0].texture, back = (Texture2D)images[1].texture;
        Assert.Equal(new[] { 384, 620, 184 }, new[] { front.width, front.height, images[2].texture.width });
        Assert.Equal(new[] { "RGBA(0, 0, 0, 255)", "RGBA(0, 0, 0, 0)", "RGBA(199, 48, 0, 255)", "RGBA(10, 75, 0, 255)", "RGBA(193, 80, 0, 255)" },
            new[] { Pixel(front, 90, 320), Pixel(front, 89, 320), Pixel(back, 289, 619), Pixel((Texture2D)images[2].texture, 0, 0), Pixel((Texture2D)images[3].texture, 183, 0) }.Select(c => c.ToString()));

        // Destroyed, the portrait destroys its four textures (they go a frame later).
        UnityEngine.Object.Destroy(portrait.gameObject);
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
        Assert.Equal(new[] { true, true, true, true }, new[] { front == null, back == null, images[2].texture == null, images[3].texture == null });
    }

    [Fact]
    public void FrameAnimationPlaysItsFramesAndTellsLua()
    {
        MapSceneData.NewScene();
        var fx = new Dictionary<string, byte[]>();
        for (int i = 1; i <= 3; i++) MapSceneData.AddSprite(fx, "spark0" + i, 4, 4, (byte)i);
        fx.Remove("spark02.png.meta");
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "fx", fx } });
        BaseAniPic ani = new GameObject("fx").AddComponent<BaseAniPic>();
        Assert.NotNull(ani.GetComponent<SpriteRenderer>());
        ani.playCount = 2;
        ani.updateInterval = 0.05f;
        using (LuaState L = new LuaState())
        {
            L.DoString("frames, overs = {}, 0 function frame(i) frames[#frames + 1] = i end function over(args) overs = overs + 1 end " +
                "function Result() return table.concat(frames, ','), overs end");
            ani.SetUpdateFrameCallBackLuaFun(L.GetFunction("frame"));
            ani.SetCallBackLuaFun(L.GetFunction("over"), "x");
            ani.SetSprite("fx", null, "spark", 1, 3, 2);
            List<string> shown = new List<string>();
            TestSetup.RunFrames(() => { string now = ani.spriteRenderer.sprite?.name; if (now != null && !shown.Contains(now)) shown.Add(now); return !ani.gameObject.activeSelf; }, 600);
            Assert.Equal(new[] { "spark01", "spark02", "spark03" }, shown);
            Assert.Equal("1,2,0,1,2 1", string.Join(" ", L.GetFunction("Result").LazyCall()));
        }
    }
}
