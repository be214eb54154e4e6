/*
 * Plays a frame-by-frame animation on a UI Image by cycling through a sprite list that is filled
 * from atlases, asset bundles or a SpriteAtlas. Each setter clears the list, resets the
 * pending-load count and bumps a serial number, so late asynchronous loads from an earlier call
 * are dropped. Update waits until no loads are pending, shows one frame per updateInterval and
 * pauses after each pass. With a nonzero playCount it counts passes down and deactivates the
 * object when they run out. Disabling the object fires the Lua and C# completion callbacks once
 * each.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using LuaInterface;
using UnityEngine.U2D;

[RequireComponent(typeof(Image))]
public class UIGifImage : MonoBehaviour
{
    private Image baseImage;
    //update time
    public float updateInterval = 0.3f;
    /// <summary>
    /// The pause after the last frame is the larger of this and updateInterval: 0.3 and 1.0 give
    /// 1.0 seconds, 0.3 and 0.1 give 0.3.
    /// </summary>
    public float roundInterval; // 播放完一次后等待的时间
    /// <summary>
    /// Zero means loop forever; otherwise OnEnable copies it into nowPlayCount, and each completed
    /// pass decrements that copy.
    /// </summary>
    public int playCount;
    public List<Sprite> sprites = new List<Sprite>();

    //是否自动设置大小
    public bool autofitsize = false;

    int currentIndex = 0;
    float nextUpdateTime;
    int nowPlayCount;
    /// <summary>
    /// Number of asynchronous loads still pending; Update does nothing while it is nonzero.
    /// </summary>
    int m_LoadCount;
    /// <summary>
    /// Incremented by every setter; load callbacks carrying a different serial are ignored.
    /// </summary>
    int m_LoadSerial;
    private LuaFunction m_OverCallback;
    private Action m_callback;
    private object[] LuaArgs;

    //父类可能是其他image，加一个属性用来存储本节点的image
    public UnityEngine.UI.Image image
    {
        // Caches the Image on first use and adds one if the object has none.
        get
        {
            if (this.baseImage == null)
            {
                this.baseImage = base.gameObject.GetComponent<UnityEngine.UI.Image>();
            }
            if (this.baseImage == null)
            {
                this.baseImage = base.gameObject.AddComponent<UnityEngine.UI.Image>();
            }
            return this.baseImage;
        }
    }

    /// <summary>
    /// With more than one frame, names are spriteName plus the unpadded index, e.g. "run" and 3
    /// give run0, run1, run2; missing sprites are skipped, so the list can be shorter than
    /// spriteCount. With one frame or fewer only the unnumbered name is shown and the list stays
    /// empty, so Update does not animate.
    /// </summary>
    public void SetSprite(string atlasName, string spriteName, int spriteCount)
    {
        sprites.Clear();
        m_LoadCount = 0;
        m_LoadSerial++;

        if (spriteCount > 1)
        {
            for (int i = 0; i < spriteCount; i++)
            {
                Sprite sprite = CGAtlas.Get(atlasName, spriteName + i);
                if (sprite == null)
                {
                    continue;
                }
                sprites.Add(sprite);
            }
            if (sprites.Count > 0)
            {
                image.sprite = sprites[0];
            }
            else
            {
                image.sprite = null;
            }
        }
        else
        {
            image.sprite = CGAtlas.Get(atlasName, spriteName);
        }
        currentIndex = 0;
    }
    /// <summary>
    /// Names pad the index to len digits: prefix "fx_", startidx 5, count 3 and len 3 give fx_005,
    /// fx_006, fx_007. Missing sprites are skipped in the multi-frame path, but the single-frame
    /// path adds whatever CGAtlas returns, null included.
    /// </summary>
    public void SetSpriteFromAtlas(string atlasName, string spritePrefix, int startidx, int spriteCount, int len)
    {
        sprites.Clear();
        m_LoadCount = 0;
        m_LoadSerial++;
        if (spriteCount > 1)
        {
            int end = startidx + spriteCount;
            for (int i = startidx; i < end; i++)
            {
                string spriteName = spritePrefix + i.ToString().PadLeft(len, '0');
                Sprite sprite = CGAtlas.Get(atlasName, spriteName);
                if (sprite == null)
                {
                    continue;
                }
                sprites.Add(sprite);
            }
            if (sprites.Count > 0)
            {
                image.sprite = sprites[0];
            }
            else
            {
                image.sprite = null;
            }
        }
        else
        {
            string spriteName = spritePrefix + startidx.ToString().PadLeft(len, '0');
            Sprite sprite = CGAtlas.Get(atlasName, spriteName);
            sprites.Add(sprite);
            image.sprite = sprite;
        }

        currentIndex = 0;
    }

    /// <summary>
    /// Loads are asynchronous. Each slot starts as a null placeholder, and its index is passed as
    /// the callback argument so the right slot gets filled, with the call's serial so loads of an
    /// earlier call are dropped. m_LoadCount counts pending loads, and Update does nothing until it
    /// is 0. In the loop, a len outside 1 to 5 reuses the previous name.
    /// </summary>
    public void SetSprite(string abName, string spriteName, int startidx, int spriteCount, int len, bool bShaderAdd)
    {
        sprites.Clear();

        int end = startidx + spriteCount;
        string str = string.Empty;
        m_LoadCount = 0;
        m_LoadSerial++;
        if (spriteCount > 1)
        {
            for (int i = startidx; i < end; i++)
            {
                switch (len)
                {
                    case 1:
                        str = spriteName + string.Format("{0:0}", i);
                        break;
                    case 2:
                        str = spriteName + string.Format("{0:00}", i);
                        break;
                    case 3:
                        str = spriteName + string.Format("{0:000}", i);
                        break;
                    case 4:
                        str = spriteName + string.Format("{0:0000}", i);
                        break;
                    case 5:
                        str = spriteName + string.Format("{0:00000}", i);
                        break;
                }

                sprites.Add(null);
                CGResource.LoadResByAB(str, string.Empty, abName, LoadGifImageCallBack, m_LoadCount, m_LoadSerial);
                m_LoadCount++;
            }
            // Every slot is still null here, so the image is blanked until the last load finishes
            // and LoadGifImageCallBack shows the current frame.
            if (sprites.Count > 0)
            {
                image.sprite = sprites[0];
            }
            else
            {
                image.sprite = null;
            }
        }
        else
        {
            // The single-frame path pads with PadLeft, so any len works here, unlike the switch
            // above.
            str = spriteName + startidx.ToString().PadLeft(len, '0');
            sprites.Add(null);
            CGResource.LoadResByAB(str, string.Empty, abName, LoadGifImageCallBack, m_LoadCount, m_LoadSerial);
            m_LoadCount++;
        }
        if (bShaderAdd) image.material = Map_Element.ShaderBaseAdd;
        currentIndex = 0;
    }

    /// <summary>
    /// A missing asset leaves its slot null, and Update stalls when it reaches a null frame.
    /// Loads of an earlier call, and indices beyond the current list, are ignored without counting
    /// down.
    /// </summary>
    void LoadGifImageCallBack(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if ((int)args[1] != m_LoadSerial)
            return;
        if (asset==null)
        {
            //没有找到相应的资源（可能是可选的，目前就是可选的）
        }
        else
        {
            if ((int)args[0] >= sprites.Count)
            {
                return;
            }
            Sprite clip;
            if (asset is Sprite)
            {
                clip = asset as Sprite;
            }
            else
            {
                Texture2D tex = asset as Texture2D;
                // A texture is wrapped in a sprite that covers the whole texture with a centred
                // pivot.
                clip = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            sprites[(int)args[0]] = clip;
        }
        // Only null assets and in-range assets of the current call reach this count-down; at zero
        // the current frame is shown and an inactive object is switched on.
        m_LoadCount--;
        if (m_LoadCount == 0)
        {
            image.sprite = sprites[currentIndex];
            if (!gameObject.activeSelf)
                gameObject.SetActive(true);
        }
    }

    public void SetCallBackLuaFun(LuaFunction aLuaFun, params object[] args)
    {
        m_OverCallback = aLuaFun;
        LuaArgs = args;
    }

    public void SetCallBack(Action callback)
    {
        m_callback = callback;
    }

    public void ResetNowPlayCount()
    {
        nowPlayCount = playCount;
    }

    /// <summary>
    /// Takes every sprite in the atlas and sorts by name with culture-sensitive string comparison,
    /// so frame10 sorts before frame2. A null atlas leaves the list empty, and unlike the other
    /// setters this does not assign image.sprite.
    /// </summary>
    public void SetByAtlas(SpriteAtlas atlas)
    {
        sprites.Clear();
        m_LoadCount = 0;
        m_LoadSerial++;
        if (atlas == null)
        {
            return;
        }

        Sprite[] newSprites = new Sprite[atlas.spriteCount];
        atlas.GetSprites(newSprites);
        sprites.AddRange(newSprites);
        sprites.Sort((s1, s2) => {

            return s1.name.CompareTo(s2.name);
        });
    }

    void OnEnable()
        {
            // Each enable restarts the pass count, including the activation made when loads
            // complete.
            ResetNowPlayCount();
        }


    void OnDisable()
        {
            // Callbacks are cleared after firing, so each registration fires only on the first
            // disable that follows, including the deactivation Update performs when the passes run
            // out.
            if (m_OverCallback != null)
            {
                m_OverCallback.Call<object[]>(LuaArgs);
                m_OverCallback = null;
            }
            if (m_callback!=null)
            {
                m_callback();
                m_callback = null;
            }
        }

    void Update()
    {
        if (m_LoadCount != 0)
            return;
        if (Time.time < nextUpdateTime)
            return;
        if (sprites.Count == 0)
            return;
        if (currentIndex >= sprites.Count)
        {
            currentIndex = 0;
        }
        // A null frame halts playback at that index until its load fills it, so a missing asset
        // freezes the animation there.
        if (sprites[currentIndex] == null)
            return;

        // Checked before drawing: with playCount 2, two passes bring nowPlayCount to 0 and the
        // next due tick, after the round pause, deactivates the object.
        if (nowPlayCount == 0 && playCount != 0)
        {
            gameObject.SetActive(false);
            return;
        }
        //setting sprite
        if (autofitsize)
        {
            // Resizes the rect to the frame's pixel size, and only when the size differs.
            RectTransform tr = gameObject.GetComponent<RectTransform>();
            if ((tr != null) && (sprites[currentIndex].texture != null))
            {
                Vector2 size = new Vector2(sprites[currentIndex].rect.width, sprites[currentIndex].rect.height);
                if (tr.sizeDelta != size)
                {
                    tr.sizeDelta = size;
                }
            }
        }

        image.sprite = sprites[currentIndex];
        nextUpdateTime = Time.time + updateInterval;

        ++currentIndex;
        if (currentIndex >= sprites.Count)
        {
            nextUpdateTime = Time.time + Mathf.Max(this.updateInterval, this.roundInterval);
            currentIndex = 0;
            if (playCount != 0)
            {
                nowPlayCount--;
            }
        }
    }
}
