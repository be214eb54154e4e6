/*
 * Holds a character's front and back images as raw RGBA32 byte buffers, uploads them to textures
 * shown through RawImage components, and cuts a 184×184 head crop out of each. A resource load
 * fills one buffer through SetRole2dRawData. Sed2dPicRawdata must run afterwards to upload both
 * buffers and rebuild the head crops. The textures are created once, shared by every RawImage
 * passed to the Set and Draw methods, and destroyed with the component.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 角色模型列表開啟用
/// </summary>
public class Role_2d_base : MonoBehaviour
{
    /// <summary>
    /// 顯示的圖片 長
    /// </summary>
    private const int cRole2DImage_Width = 384;
    /// <summary>
    /// 顯示的圖片 高
    /// </summary>
    private const int cRole2DImage_Height = 620;
    /// <summary>
    /// 角色大頭貼 大小
    /// </summary>
    private const int cBigHeadSize = 184;
    /// <summary>
    /// Sized 384×620×4 bytes in Initialized, four bytes per pixel with no row padding, which is the
    /// layout LoadRawTextureData expects for an RGBA32 texture of that size.
    /// </summary>
    private byte[] m_rawData;//2d圖模型
    private UnityEngine.Texture2D m_Role2D;
    public RawImage m_Role2D_render;

    private byte[] m_rawData_back;//模型背面
    private UnityEngine.Texture2D m_Role2D_back;
    public RawImage m_Role2D_render_back;

    /// <summary>
    /// Scratch buffer of 184×184×4 bytes, reused in turn for the front and the back head crop.
    /// </summary>
    private byte[] m_BigHeadrawData;//2d但頭貼
    private UnityEngine.Texture2D m_BigHeadRole2D;
    private UnityEngine.Texture2D m_BigHeadBackRole2D;

    private bool initialized = false;
    void Awake()
    {
        Initialized();
    }
    void OnDestroy()
    {
        Destroy(m_Role2D);
        Destroy(m_Role2D_back);
        Destroy(m_BigHeadRole2D);
        Destroy(m_BigHeadBackRole2D);
    }
    #region 初始化
    /// <summary>
    /// Later calls return at once through the initialized flag. The new buffers are all zero, so
    /// uploading them leaves both body textures fully transparent until real data arrives.
    /// </summary>
    public void Initialized()
    {
        if (initialized) return;
        if (m_Role2D == null)
            m_Role2D = new Texture2D(cRole2DImage_Width, cRole2DImage_Height, TextureFormat.RGBA32, false);

        if (m_Role2D_back == null)
            m_Role2D_back = new Texture2D(cRole2DImage_Width, cRole2DImage_Height, TextureFormat.RGBA32, false);

        m_rawData = new byte[cRole2DImage_Width * cRole2DImage_Height * 4];
        m_rawData_back = new byte[cRole2DImage_Width * cRole2DImage_Height * 4];



        if (m_BigHeadRole2D == null)
            m_BigHeadRole2D = new Texture2D(cBigHeadSize, cBigHeadSize, TextureFormat.RGBA32, false);
        if (m_BigHeadBackRole2D == null)
            m_BigHeadBackRole2D = new Texture2D(cBigHeadSize, cBigHeadSize, TextureFormat.RGBA32, false);

        m_BigHeadrawData = new byte[cBigHeadSize * cBigHeadSize * 4];

        if (m_Role2D_render != null)
        {
            m_Role2D_render.texture = m_Role2D;
            m_Role2D.LoadRawTextureData(m_rawData);
            m_Role2D.Apply();

            m_Role2D_render.texture = m_Role2D;
        }

        if (m_Role2D_render_back != null)
        {
            m_Role2D_render_back.texture = m_Role2D_back;
            m_Role2D_back.LoadRawTextureData(m_rawData_back);
            m_Role2D_back.Apply();

            m_Role2D_render_back.texture = m_Role2D_back;
        }
        initialized = true;
    }
    #endregion
    #region 顯示主要輪廓(正面)
    public void SetRawImage(RawImage aRawImage)
    {
        if (aRawImage == null) return;
        if (m_Role2D == null) return;
        aRawImage.texture = m_Role2D;
    }
    #endregion

    #region 顯示主要輪廓(背後)
    public void SetBackRawImage(RawImage aRawImage)
    {
        if (aRawImage == null) return;
        if (m_Role2D_back == null) return;
        aRawImage.texture = m_Role2D_back;
    }
    #endregion

    #region 取得頭貼大頭貼
    /// <summary>
    /// Copies a 184×184 window starting at column 100, row 395 of each body buffer, one row at a
    /// time. Row i starts at byte (384 × (395 + i) + 100) × 4; for i = 0 that is 607120, and each
    /// copy is 184 × 4 = 736 bytes. The window ends at column 283 and row 578, inside the 384×620
    /// image.
    /// </summary>
    public void SetBigHead()
    {
        int aDot = 0;
        int headPoit_x = 100;
        int headPoit_y = 395;
        int total_width;
        int rowBytes = cBigHeadSize * 4;
        int cnt = 0;
        for (int i = 0; i < cBigHeadSize; i++)
        {
            total_width = cRole2DImage_Width * (i + headPoit_y);

            aDot = (total_width + headPoit_x) * 4;
            Array.Copy(m_rawData, aDot, m_BigHeadrawData, cnt, rowBytes);
            cnt += rowBytes;
        }
        // The front crop has to be uploaded here, before the second loop overwrites the shared
        // buffer with the back image.
        m_BigHeadRole2D.LoadRawTextureData(m_BigHeadrawData);
        m_BigHeadRole2D.Apply();

        cnt = 0;
        for (int i = 0; i < cBigHeadSize; i++)
        {
            total_width = cRole2DImage_Width * (i + headPoit_y);

            aDot = (total_width + headPoit_x) * 4;

            Array.Copy(m_rawData_back, aDot, m_BigHeadrawData, cnt, rowBytes);
            cnt += rowBytes;
        }
        m_BigHeadBackRole2D.LoadRawTextureData(m_BigHeadrawData);
        m_BigHeadBackRole2D.Apply();

    }
    public void Draw2DBigHead(RawImage aRawImage)
    {
        if (aRawImage == null) return;
        if (m_BigHeadRole2D == null) return;
        aRawImage.texture = m_BigHeadRole2D;
    }

    public void Draw2DBigHeadBack(RawImage aRawImage)
    {
        if (aRawImage == null) return;
        if (m_BigHeadRole2D == null) return;
        aRawImage.texture = m_BigHeadBackRole2D;
    }
    #endregion

    #region 清除佈景
    /// <summary>
    /// Only the CPU buffers are zeroed; the textures keep their old pixels until Sed2dPicRawdata
    /// uploads again.
    /// </summary>
    public void ClearData()
    {
        Array.Clear(m_rawData, 0, m_rawData.Length);
        Array.Clear(m_rawData_back, 0, m_rawData_back.Length);
    }
    #endregion

    #region 讀取
    /// <summary>
    /// The loaded asset comes back through SetRole2dRawData, which treats a first extra argument of
    /// 1 as the front image.
    /// </summary>
    public void Load2dPic(string fileName, string aABName, int aindx)
    {
        CGResource.instance.LoadResImmediately(fileName, aABName, SetRole2dRawData, aindx);
    }
    #endregion
    #region 最後設定資料後
    /// <summary>
    /// Call this after the buffers hold the new data: it uploads front and back, rebinds the
    /// RawImages and then recomputes both head crops from the fresh pixels.
    /// </summary>
    public void Sed2dPicRawdata()
    {
        m_Role2D.LoadRawTextureData(m_rawData);
        m_Role2D.Apply();
        if (m_Role2D_render)
            m_Role2D_render.texture = m_Role2D;

        m_Role2D_back.LoadRawTextureData(m_rawData_back);
        m_Role2D_back.Apply();
        if (m_Role2D_render_back)
            m_Role2D_render_back.texture = m_Role2D_back;

        SetBigHead();
    }
    #endregion
    #region 解析
    /// <summary>
    /// A first argument of 1, or a null one, fills the front buffer; any other value fills the back
    /// buffer. The text asset is unloaded once its bytes have been decoded.
    /// </summary>
    private void SetRole2dRawData(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset == null) return;
        TextAsset aTextAsset = asset as TextAsset;
        if (args[0] != null)
        {
            if ((int)args[0] == 1)
            {
                Role_3d_Reader.LoadRole2DData(assetName, aTextAsset, m_rawData);
            }
            else
            {
                Role_3d_Reader.LoadRole2DData(assetName, aTextAsset, m_rawData_back);
            }
        }
        else
        {
            Role_3d_Reader.LoadRole2DData(assetName, aTextAsset, m_rawData);
        }

        Resources.UnloadAsset(aTextAsset);
    }
    #endregion

}
