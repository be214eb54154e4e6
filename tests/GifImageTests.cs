using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LuaInterface;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;

/// <summary>UIGifImage plays frames from an atlas or from single sprites loaded through CGResource.</summary>
public class GifImageTests : IDisposable
{
    public GifImageTests()
    {
        PlayerLoop.Reset();
        byte[] png = new Texture2D(2, 2).EncodeToPNG();
        MemoryStream atlas = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(atlas, ZipArchiveMode.Create, true))
            foreach (string name in new[] { "f2", "f0", "f1" })
                using (Stream s = zip.CreateEntry(name + ".png").Open()) s.Write(png, 0, png.Length);
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>>
        {
            { "atlas/fx", new Dictionary<string, byte[]> { { "fx.spriteatlas", atlas.ToArray() } } },
            { "gif/coin", new Dictionary<string, byte[]> { { "coin01.png", png }, { "coin02.png", png }, { "coin03.png", png } } },
        });
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
    }

    /// <summary>Runs 50 ms frames while the object is active; the sprites shown, each with the time it came.</summary>
    static List<KeyValuePair<string, float>> Play(UIGifImage gif)
    {
        List<KeyValuePair<string, float>> shown = new List<KeyValuePair<string, float>>();
        for (int i = 0; i < 200 && gif.gameObject.activeSelf; i++)
        {
            PlayerLoop.RunFrame(0.05f);
            string name = gif.image.sprite == null ? null : gif.image.sprite.name;
            if (shown.Count == 0 || shown[shown.Count - 1].Key != name) shown.Add(new KeyValuePair<string, float>(name, Time.time));
        }
        return shown;
    }

    static UIGifImage NewGif()
    {
        GameObject go = new GameObject("gif");
        go.SetActive(false);
        UIGifImage gif = go.AddComponent<UIGifImage>();
        gif.updateInterval = 0.1f;
        gif.roundInterval = 0.5f;
        gif.playCount = 2;
        return gif;
    }

    [Fact]
    public void GifPlaysItsFramesPausesBetweenRoundsAndStopsAfterPlayCount()
    {
        UIGifImage gif = NewGif();
        gif.SetSprite("fx", "f", 3);
        bool over = false;
        gif.SetCallBack(() => over = true);
        gif.gameObject.SetActive(true);
        List<KeyValuePair<string, float>> shown = Play(gif);

        Assert.Equal(new[] { "f0", "f1", "f2", "f0", "f1", "f2" }, shown.Select(p => p.Key));
        // Time runs in 50 ms frames, and a float deadline may fall one frame later.
        Assert.InRange(shown[1].Value - shown[0].Value, 0.09f, 0.16f);
        Assert.InRange(shown[3].Value - shown[2].Value, 0.49f, 0.61f);
        Assert.False(gif.gameObject.activeSelf);
        Assert.True(over);

        // Zero-padded names from a start index, then every sprite of an atlas in name order; a Lua callback ends it.
        gif.SetSpriteFromAtlas("fx", "f", 1, 2, 1);
        Assert.Equal(new[] { "f1", "f2" }, gif.sprites.Select(s => s.name));
        gif.SetByAtlas((SpriteAtlas)CGResource.instance.LoadResImmediately("fx", "atlas/fx"));
        using (LuaState L = new LuaState())
        {
            L.DoString("ended = 0 function over(args) ended = ended + 1 end function count() return ended end");
            gif.SetCallBackLuaFun(L.GetFunction("over"), 7);
            gif.playCount = 1;
            gif.gameObject.SetActive(true);
            Assert.Equal(new[] { "f0", "f1", "f2" }, Play(gif).Select(p => p.Key));
            Assert.Equal(1, Convert.ToInt32(L.GetFunction("count").LazyCall()[0]));
        }

        // Fitted to size, the rectangle takes the frame's own size, not its atlas texture's.
        GameObject go = new GameObject("fit", typeof(RectTransform));
        UIGifImage fit = go.AddComponent<UIGifImage>();
        fit.autofitsize = true;
        fit.sprites.Add(Sprite.Create(new Texture2D(64, 32), new Rect(8, 0, 24, 16), new Vector2(0.5f, 0.5f)));
        PlayerLoop.RunFrame();
        Assert.Equal(new Vector2(24, 16), ((RectTransform)go.transform).sizeDelta);
    }

    [Fact]
    public void GifLoadsSingleSpritesThroughCGResourceAndShowsItselfWhenAllAreIn()
    {
        UIGifImage gif = NewGif();
        gif.SetSprite("gif/coin", "coin", 1, 2, 2, false);
        TestSetup.RunFrames(() => gif.gameObject.activeSelf, 3000);
        Assert.Equal(new[] { "coin01", "coin02" }, gif.sprites.Select(s => s.name));
        Assert.Equal("coin01", gif.image.sprite.name);

        // A single sprite is loaded by its numbered name.
        UIGifImage one = NewGif();
        one.SetSprite("gif/coin", "coin", 2, 1, 2, false);
        TestSetup.RunFrames(() => one.gameObject.activeSelf, 3000);
        Assert.Equal("coin02", one.image.sprite.name);

        // Set again while loads are pending, only the new frames come in and play.
        UIGifImage again = NewGif();
        again.SetSprite("gif/coin", "coin", 1, 2, 2, false);
        again.SetSprite("gif/coin", "coin", 2, 2, 2, false);
        TestSetup.RunFrames(() => again.gameObject.activeSelf, 3000);
        Assert.Equal(new[] { "coin02", "coin03", "coin02", "coin03" }, Play(again).Select(p => p.Key));
    }
}
