/*
 * Shows one map element as a SpriteRenderer whose sprite is one of the element's parts, loaded
 * from asset bundles. LoadElementData stores the element's values and requests its part list,
 * which SetElementInfo reads. UpdateElement calls LoadEleTexture, which, once the part list is in,
 * requests one sprite per part. LoadEleTextureCallBack counts these loads in, sets the size and
 * position, then marks the element LoadOver. Later UpdateElement calls step through the parts as
 * animation frames, and ClearInfo returns the element to None so the pool can reuse it for another
 * map.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary> 為與圖片結合的 物件 MonoBehaviour上的 Component </summary>
public class Map_Element_Base : MonoBehaviour
{
    #region -- 資訊

    //--- 圖片資訊 ---
    const string cMap_Ele_Info_AB = "map_block_ele";
    string m_MapId = string.Empty;

    //  Image
    SpriteRenderer m_ElementRenderer;
    const string cShaderBassadd = "ShaderBaseAdd";
    // One default sprite material for every element, made on first use.
    static Material m_DefaultMaterial;

    //---	素材	---
    const string cRes_Base_Map = "BaseMap";

    const int cLightAlpha = 2;

    #endregion

    sMapElement m_MapElement;

    public sMapElement MapElement { get { return m_MapElement; } }

    Vector3 m_Add_Pos = Vector3.zero;

    List<sElementInfo> m_EleInfo = new List<sElementInfo>();
    List<Sprite> m_Element_sprites = new List<Sprite>();
    List<GameObject> m_EleObj = new List<GameObject>();

    /// <summary>
    /// Set when the sprite requests go out, so LoadEleTexture sends them only once per load.
    /// </summary>
    bool bLoadTexture = false;
    bool bLoadOver = false;

    eEleLoadState m_LoadState = eEleLoadState.None;

    Vector3 m_Ele_Pos;
    /// <summary>
    /// Pixel size of a loaded sprite; with several parts, the last one to arrive sets it.
    /// </summary>
    float m_Ele_Width;
    float m_Ele_Height;
    public float Width { get { return m_Ele_Width; } }
    public float Height { get { return m_Ele_Height; } }

    bool initialized = false;

    public eEleLoadState LoadState { get { return m_LoadState; } }

    void OnDestroy()
    {
        int i = 0;
        int iEnd = m_EleObj.Count;

        for (i = 0; i < iEnd; i++)
        {
            Destroy(GetComponent<SpriteRenderer>());
        }
        m_EleObj.Clear();
        m_Element_sprites.Clear();
    }

    /// <summary> 由Map_Element 呼叫，設定需要的資訊 </summary>
    public void LoadElementData(string MapId, sMapElement aData)
    {
        // The renderer is added once and kept when the pool reuses this element.
        if (m_ElementRenderer == null)
        {
            m_ElementRenderer = gameObject.AddComponent<SpriteRenderer>();
        }

        m_MapId = MapId;

        m_MapElement = aData;
        // The old part list is cleared so a reused element does not mix parts from two maps.
        m_EleInfo.Clear();

        string _ABName = m_MapElement.AniName + ".bytes";
        var _ab = RMSGlobal.GetMapABDir(MapManager.cRes_Map_Data);
        CGResource.LoadDataByAB(_ABName, _ab, SetElementInfo);
    }

    /// <summary> 讀入 Map 上的元件相關資訊 </summary>
    void SetElementInfo(string assetName, DataReader aReader)
    {
        bool bDecode = false;
        // The data starts with a part-count byte, then, for each part, a name-length byte, the
        // name, three 32-bit ints for the offsets and sort add, a 32-bit draw flag and a 32-bit
        // ARGB value.
        byte _byEle_cnt = aReader.ReadByte(bDecode);

        string _EleName = string.Empty;
        for (int i = 0; i < _byEle_cnt; i++)
        {
            sElementInfo _EleInfo = new sElementInfo();
            byte _NameLength = aReader.ReadByte(bDecode);
            _EleInfo.EleName = aReader.ReadCharString(_NameLength, bDecode);
            _EleInfo.XOffSet = aReader.ReadInt32(bDecode);
            _EleInfo.YOffSet = aReader.ReadInt32(bDecode);
            _EleInfo.SortAdd = aReader.ReadInt32(bDecode);
            _EleInfo.DrawFlag = aReader.ReadUInt32(bDecode);
            _EleInfo.ARGB = aReader.ReadInt32(bDecode);
            _EleName = _EleInfo.EleName;
            m_EleInfo.Add(_EleInfo);
            // Only the first part chooses the material: draw flag 2 takes the additive material
            // loaded by Map_Element, and any other flag takes the shared default sprite material.
            if (i == 0)
            {
                if (_EleInfo.DrawFlag == 2)
                {
                    m_ElementRenderer.material = Map_Element.ShaderBaseAdd;
                }
                else
                {
                    m_ElementRenderer.material = m_DefaultMaterial ? m_DefaultMaterial : (m_DefaultMaterial = new Material(Shader.Find("Sprites/Default")));
                }
            }
        }
    }

    #region --- 替換 Element 屬性

    /// <summary> 調整Map 上的 Element 物件 </summary>
    public void ReSetElementInfo(byte FrameCount, byte Lv, int ShiftX, int ShiftY, ushort Flag)
    {
        // The shift adds to the current position, so repeated calls add up; the frame and the flag
        // replace the old values.
        m_MapElement.Pos.x += ShiftX;
        m_MapElement.Pos.y += ShiftY;
        m_MapElement.StartFrame = FrameCount;
        m_MapElement.Flag = Flag;
        m_MapElement.FrameCount = FrameCount;

        // Unlike the parsing in Map_Element, bit 2 alone sets AutoFrame here.
        if ((Flag & 1) == 1) //有動畫
        {
            m_MapElement.AniSwitch = 1;
        }
        else { m_MapElement.AniSwitch = 0; }

        if ((Flag & 2) == 2)
        {
            m_MapElement.AutoFrame = 1;
        }
        else { m_MapElement.AutoFrame = 0; }

        SetElementPos(MapManager.instance.NowMap, MapManager.cMapRatio, MapManager.cFlt_MaP_Base_Z);
        // A frame past the loaded sprites is logged, and the current sprite stays.
        if (m_MapElement.FrameCount < m_Element_sprites.Count)
        {
            m_ElementRenderer.sprite = m_Element_sprites[m_MapElement.FrameCount];
        }
        else { Debug.LogError("ReSetElementInfo m_Element_sprites is null, count:" + FrameCount.ToString()); }
    }
    /// <summary> 直接設定 Map 上 Element 的 座標（ 會有依照座標關係排序的負 Z 軸位移 ） </summary>
    public void SetElementPos(sMapData anowMap, float aMapRotio, float aMapPosZ)
    {
        float _EleLocalPosX = 0;
        float _EleLocalPosY = 0;
        float _EleLocalPosZ = 0;

        // The element is centred on its size: with Pos.x 100, Width 64 and a ratio of 0.01, x is
        // 1.32. Map y grows downward, so y is negated.
        _EleLocalPosX = (MapElement.Pos.x + (Width * 0.5f)) * aMapRotio;
        _EleLocalPosY = (MapElement.Pos.y + (Height * 0.5f)) * -aMapRotio;
        int _SortAdd = 0;

        if (m_EleInfo.Count > 0) { _SortAdd = m_EleInfo[0].SortAdd; } //一個物件最少會有一個以上的構成圖塊: 最後每張圖都要加上同一 SortAdd

        // Level 0 sits 0.001 below the base map Z and level 2 at zero. Other levels get a Z that
        // shrinks as the element's bottom edge, pushed further by SortAdd, nears the map bottom.
        if (MapElement.Level == 0)
        {
            _EleLocalPosZ = aMapPosZ - 0.001f;
        }
        else if (MapElement.Level == 2)
        {
            _EleLocalPosZ = 0;
        }
        else
        {
            // With a map height of 1000, Pos.y 400, Height 100, SortAdd 0 and a base Z of 10, Z is
            // 10 × 500 / 1000 = 5; an element 200 lower gets 3.
            _EleLocalPosZ = (aMapPosZ * ((anowMap.Height - MapElement.Pos.y - Height - _SortAdd) /
                anowMap.Height));
        }

        Vector3 _Pos = new Vector3(_EleLocalPosX, _EleLocalPosY, _EleLocalPosZ) + m_Add_Pos;
        transform.SetPositionAndRotation(_Pos, transform.rotation);
    }

    #endregion

    #region -- 材質與圖片更新
    /// <summary> 清空資訊 </summary>
    public void ClearInfo()
    {
        // Resetting to None lets LoadEleTexture request the new map's sprites on the next
        // UpdateElement.
        m_EleInfo.Clear();

        m_ElementRenderer.sprite = null;
        for (int i = 0, iEnd = m_Element_sprites.Count; i < iEnd; i++)
        {
            m_Element_sprites[i] = null;
        }
        m_Element_sprites.Clear();

        bLoadTexture = false;

        m_LoadState = eEleLoadState.None;
    }

    /// <summary> 更新地圖上的物件圖 </summary>
    void LoadEleTexture()
    {
        // Sprite requests wait for the part list, go out once, and only from the None state.
        if (m_EleInfo.Count == 0) { return; }
        if (bLoadTexture) { return; }
        if (m_LoadState != eEleLoadState.None) { return; }

        m_LoadState = eEleLoadState.Loading;
        bLoadTexture = true;

        // One callback is counted per part, whether its load succeeds or not.
        m_LoadCount = m_EleInfo.Count;

        string _Pic = string.Empty;
        for (int i = 0; i < m_LoadCount; i++)
        {
            //檔名: mying022.ani_0.Tga 需要:mying022
            _Pic = CGResource.GetSubString(m_EleInfo[i].EleName, ".ani", 1);
            _Pic = CGResource.GetSubString(_Pic, ".Tga", 1);

            var _ab = RMSGlobal.GetMapABDir(string.Format(MapManager.cMapEleAssetName, m_MapId));
            CGResource.LoadResByAB(_Pic, MapManager.GetMapLoackName, _ab, LoadEleTextureCallBack, i);

            // A null slot per part lets each callback, whose index arrives in args, fill its own
            // place in part order.
            m_Element_sprites.Add(null);
        }
    }

    void LoadEleShader(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset == null)
        {
            return;
        }

        m_ElementRenderer.material = asset as Material;
    }

    int m_LoadCount = 0;
    void LoadEleTextureCallBack(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset != null)
        {
            // A callback whose index is past the list is dropped before it counts down
            // m_LoadCount.
            if ((int)args[0] >= m_Element_sprites.Count)
            {
                return;
            }

            Sprite sprite = asset as Sprite;

            m_Ele_Width = sprite.rect.width;
            m_Ele_Height = sprite.rect.height;

            m_Element_sprites[(int)args[0]] = sprite;
            // The position is redone on each arrival because it depends on Width and Height.
            SetElementPos(MapManager.instance.NowMap, MapManager.cMapRatio, MapManager.cFlt_MaP_Base_Z);
        }

        m_LoadCount--;

        if (m_LoadCount == 0)
        {
            // A failed load leaves a null slot; a StartFrame past the part count shows nothing until
            // the frame moves.
            if (m_MapElement.FrameCount < m_Element_sprites.Count)
                m_ElementRenderer.sprite = m_Element_sprites[m_MapElement.FrameCount];
            m_LoadState = eEleLoadState.LoadOver;
        }
    }
    #endregion
    #region -- Update

    /// <summary>
    /// Each call first makes sure the sprites have been requested, then advances one frame if
    /// animation is on.
    /// </summary>
    public void UpdateElement()
    {
        LoadEleTexture();

        if (m_Element_sprites.Count == 0) { return; }
        if (m_MapElement.AniSwitch != 1) { return; }

        m_MapElement.FrameCount++;
        // With four parts and frame 3, the step gives 4: a looping element goes back to 0, while a
        // non-looping one stays on 3 and stops animating.
        if (m_MapElement.FrameCount >= m_Element_sprites.Count)
        {
            if (m_MapElement.AutoFrame == 1)
            {
                m_MapElement.FrameCount = 0;
            }
            else
            {
                m_MapElement.FrameCount = m_MapElement.FrameCount - 1;
                m_MapElement.AniSwitch = 0;
            }
        }
        m_ElementRenderer.sprite = m_Element_sprites[m_MapElement.FrameCount];
    }
    #endregion
}
