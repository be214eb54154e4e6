/*
 * Plays a frame-by-frame sprite animation on the attached SpriteRenderer. SetSprite reserves one
 * null slot per frame and requests every asset through CGResource. LoadGifImageCallBack fills the
 * slots by name, and once none are pending it shows the current frame, schedules the next one and
 * activates the object. Update then advances frames on a timer and counts completed loops. After
 * playCount loops it calls the Lua completion callback and deactivates the object, while a second
 * Lua callback, if set, receives each shown frame's index.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

//播放序列帧图
[RequireComponent(typeof(SpriteRenderer))]
public class BaseAniPic : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances. It is taken from the first renderer the spriteRenderer property
    /// touches, and SetSprite restores it whenever the additive shader is not requested.
    /// </summary>
    private static Material defaultMaterial = null;

    public float delay;
    /// <summary>
    /// Seconds each frame stays on screen; delay is added once, before the first advance after
    /// loading.
    /// </summary>
    public float updateInterval = 0.3f;
    /// <summary>
    /// When larger than updateInterval, it replaces updateInterval for the frame shown right after
    /// the sequence wraps back to index 0.
    /// </summary>
    public float roundInterval;
    public List<Sprite> sprites = new List<Sprite>();
    public int playCount;
    /// <summary>
    /// Loops completed since loading finished or since the object was last enabled.
    /// </summary>
    private int nowPlayedCount;
    //========================//

    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// Fetches the renderer lazily, adds one if it is absent, and captures defaultMaterial on first
    /// use.
    /// </summary>
    public SpriteRenderer spriteRenderer
    {
        get
        {
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = gameObject.AddComponent<SpriteRenderer>();
            }
            if (defaultMaterial == null)
            {
                defaultMaterial = m_SpriteRenderer.material;
            }
            return m_SpriteRenderer;
        }
    }

    //========================//

    int currentIndex;
    float nextUpdateTime;

    LuaFunction m_OverCallback;
    object[] LuaArgs;

    LuaFunction m_FrameUpdateCallback;

    /// <summary>
    /// Maps each pending asset name to its slot in sprites; Update plays nothing while this map is
    /// non-empty.
    /// </summary>
    private Dictionary<string, int> m_loadList = new Dictionary<string, int>();

    /// <summary>
    /// Example: spriteName "run", startidx 1, spriteCount 3 and len 2 load "run01", "run02" and
    /// "run03". With spriteCount 1 or less, only spriteName itself is loaded, and a null lockName
    /// becomes an empty string.
    /// </summary>
    public void SetSprite(string abName, string lockName, string spriteName,int startidx,int spriteCount ,int len,bool bShaderAdd = false)
    {
        lockName = lockName != null ? lockName : string.Empty;
        sprites.Clear();
        m_loadList.Clear();

        if (spriteCount>1)
        {
            for (int i = startidx; i < startidx + spriteCount ; i++)
            {
                string name = spriteName + i.ToString().PadLeft(len, '0');
                Load(abName, lockName, name);
            }
        }
        else
        {
            Load(abName, lockName, spriteName);
        }

        spriteRenderer.material = bShaderAdd ? Map_Element.ShaderBaseAdd : defaultMaterial;
        // Clearing the sprite and the index here means nothing shows until the callback has
        // received every frame.
        spriteRenderer.sprite = null;
        currentIndex = 0;
    }

    private void Load(string abName, string lockName, string assetName)
    {
        sprites.Add(null);
        // The slot index equals the number of names already registered, which matches the sprites
        // position just added because both collections are cleared together. A repeated asset name
        // makes Dictionary.Add throw.
        int idx = m_loadList.Count;
        m_loadList.Add(assetName, idx);
        CGResource.LoadResByAB(assetName, lockName, abName, LoadGifImageCallBack);
    }

    private void LoadGifImageCallBack(string assetName, UnityEngine.Object asset, params object[] args)
    {
        // Names not in m_loadList belong to an earlier or cleared request and are ignored. A null
        // asset leaves its name pending, so playback keeps waiting.
        if (asset == null) return;
        if (!m_loadList.ContainsKey(assetName)) return;
        Sprite sprite = asset as Sprite;
        if (sprite == null)
        {
            Texture2D tex = asset as Texture2D;
            // A plain texture is wrapped in a sprite that covers the whole image with a centred
            // pivot.
            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        int idx = m_loadList[assetName];
        sprites[idx] = sprite; ;

        m_loadList.Remove(assetName);

        // Only the last frame to arrive starts playback, so load order does not affect the shown
        // sequence.
        if(m_loadList .Count ==0)
        {
            spriteRenderer.sprite = sprites[currentIndex];
            nextUpdateTime = Time.time + updateInterval + delay;

            nowPlayedCount = 0;

            if (!gameObject.activeSelf)
                gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The args array is kept and handed to aLuaFun when the play count is reached.
    /// </summary>
    public void SetCallBackLuaFun(LuaFunction aLuaFun,params object[] args)
    {
        m_OverCallback = aLuaFun;
        LuaArgs = args;
    }

    public void SetUpdateFrameCallBackLuaFun(LuaFunction aLuaFun)
    {
        m_FrameUpdateCallback = aLuaFun;
    }

    public void Clear()
    {
        // Clearing m_loadList also makes loads still in progress be ignored when they complete.
        sprites.Clear();
        m_loadList.Clear();
        spriteRenderer.sprite = null;
    }

    void OnEnable()
    {
        // Re-enabling restarts the loop count, so a finished animation plays playCount loops
        // again.
        nowPlayedCount = 0;
    }

    public void Update()
    {
        if (m_loadList.Count != 0) return;
        if (sprites.Count == 0) return;

        if (Time.time < nextUpdateTime) return;

        // Example with 3 frames, updateInterval 0.3 and roundInterval 1: indices 1 and 2 each show
        // for 0.3 s. The index then wraps to 0, a loop is counted, and frame 0 stays for 1 s.
        float nextInterval = updateInterval;

        currentIndex++;

        if (currentIndex >= sprites.Count)
        {
            nextInterval = Mathf.Max(nextInterval, roundInterval);
            currentIndex = 0;

            nowPlayedCount++;

            //播放次数为  0时  代表一直循环播放
            if (playCount!=0&& nowPlayedCount>=playCount)
            {
                //end
                if (m_OverCallback != null)
                {
                    // The callback is cleared before it is invoked, so it runs at most once per
                    // SetCallBackLuaFun call; the frame callback is dropped only on this path.
                    LuaFunction func = m_OverCallback;
                    m_OverCallback = null;
                    func.Call<object[]>(LuaArgs);
                    m_FrameUpdateCallback = null;
                }
                // Deactivation stops Update, so the object must be re-enabled or reloaded to play
                // again.
                gameObject.SetActive(false);
                return;
            }
        }

        // A null slot is skipped: nextUpdateTime is not advanced, so the next Update moves on to
        // the following index.
        if (sprites[currentIndex] == null) return;

        spriteRenderer.sprite = sprites[currentIndex];
        //设置当前帧号
        if (m_FrameUpdateCallback != null)
        {
            // Receives the zero-based index of the frame just displayed.
            m_FrameUpdateCallback.Call(currentIndex);
        }
        nextUpdateTime = Time.time + nextInterval;
    }
}
