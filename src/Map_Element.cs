/*
 * Loads the list of decorative elements for a map and drives their loading and animation on each
 * update. LoadElemet requests a per-map text asset, and SetElementList parses it line by line.
 * Each line goes to a pooled Map_Element_Base from GetFreeEle, whose texture load starts when
 * UpdateMapEle calls its UpdateElement. The load step goes from Start to Wait while elements load,
 * then to Done, and bloading stays true until Done. m_EleCount marks how many pooled elements
 * belong to the current map; the pool list only grows.
 */
using UnityEngine;
using System.Collections.Generic;

public enum eEleLoadStep
{
    EleLoadStep_Start = 0,

    EleLoadStep_Wait = 1,
    EleLoadStep_Done = 2,
}

public class Map_Element : MonoBehaviour
{
    //--- 讀入資訊 ---
    const string cRes_Map_Data_Path = "Map_Elememt_{0}.Map";

    const string cMap_Ele_Name = "m_Element_{0:000}";
    const string cMap_Ele_List_AB = "map_data";

    #region - Parameter
    /// <summary>
    /// Static, so Initialize does its work once for all instances until an OnDestroy clears it.
    /// </summary>
    static bool initialized = false;
    static string cShaderBassadd = "ShaderBaseAdd";

    /// <summary>
    /// When true, every element loads during the Wait step, whether or not it is inside the draw
    /// window.
    /// </summary>
    bool m_LoadFirst = false;
    /// <summary>
    /// Count of pooled elements in use by the current map; entries past it are spare and hold no
    /// info after ClearEleCount.
    /// </summary>
    int m_EleCount = 0;
    static Material m_ShaderBaseAdd;
    public static Material ShaderBaseAdd { get { return m_ShaderBaseAdd; } }

    #endregion
    eEleLoadStep m_LoadStep = eEleLoadStep.EleLoadStep_Start;

    string m_MapiID = string.Empty;

    List<Map_Element_Base> m_Map_Element = new List<Map_Element_Base>();

    public GameObject m_ElePool;

    #region - Property
    /// <summary> Map Load 完成前都為 True </summary>
    public bool bloading
    {
        get
        {
            return (m_LoadStep == eEleLoadStep.EleLoadStep_Done) ? false : true;
        }
    }

    #endregion
    #region - Initial
    /// <summary>
    /// Creates the pool parent if none was assigned and starts loading the additive material that
    /// every element shares through ShaderBaseAdd. The step is set to Done so bloading is false
    /// before any map is loaded.
    /// </summary>
    public void Initialize()
    {
        if (initialized) { return; }
        initialized = true;

        if (m_ElePool == null)
        {
            m_ElePool = new GameObject();
            m_ElePool.layer = this.gameObject.layer;
            m_ElePool.name = "MapEle_Pool";
            m_ElePool.transform.parent = transform;
        }

        m_LoadFirst = true;
        m_LoadStep = eEleLoadStep.EleLoadStep_Done;

        CGResource.LoadRes(cShaderBassadd, cShaderBassadd, LoadEleShader);
    }

    #endregion
    #region -- Load Arsset

    void LoadEleShader(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset == null)
        {
            return;
        }
        m_ShaderBaseAdd = asset as Material;
    }
    #endregion

    /// <summary>
    /// In the Wait step, each element still loading gets an UpdateElement, which starts its texture
    /// load; once none is left, the step turns Done. Elements outside the draw window are skipped
    /// unless m_LoadFirst is set, so they do not hold back Done and instead load later when they
    /// come into view. After Done, only elements inside the window are updated, which advances
    /// their animation.
    /// </summary>
    public void UpdateMapEle()
    {
        if (m_LoadStep == eEleLoadStep.EleLoadStep_Wait)
        {
            bool bLoadOver = true;
            for (int i = 0; i < m_EleCount; i++)
            {
                if (!m_LoadFirst)
                {
                    if (m_Map_Element[i].MapElement.Pos.x < MapManager.instance.m_Draw_Left) { continue; }
                    if (m_Map_Element[i].MapElement.Pos.x > MapManager.instance.m_Draw_Right) { continue; }
                    if (m_Map_Element[i].MapElement.Pos.y < MapManager.instance.m_Draw_Top) { continue; }
                    if (m_Map_Element[i].MapElement.Pos.y > MapManager.instance.m_Draw_Bottom) { continue; }
                }

                if (m_Map_Element[i].LoadState != eEleLoadState.LoadOver)
                {
                    m_Map_Element[i].UpdateElement();
                    bLoadOver = false;
                }
            }
            if (bLoadOver) { m_LoadStep = eEleLoadStep.EleLoadStep_Done; }

            return;
        }

        for (int i = 0; i < m_EleCount; i++)
        {
            if (m_Map_Element[i].MapElement.Pos.x < MapManager.instance.m_Draw_Left) { continue; }
            if (m_Map_Element[i].MapElement.Pos.x > MapManager.instance.m_Draw_Right) { continue; }
            if (m_Map_Element[i].MapElement.Pos.y < MapManager.instance.m_Draw_Top) { continue; }
            if (m_Map_Element[i].MapElement.Pos.y > MapManager.instance.m_Draw_Bottom) { continue; }

            m_Map_Element[i].UpdateElement();
        }
    }

    /// <summary>
    /// Starts a map's element load; bloading turns true until SetElementList and the element loads
    /// are finished. bLoadFirst is kept for the whole Wait step.
    /// </summary>
    public void LoadElemet(string aMapID, bool bLoadFirst = false)
    {
        m_LoadStep = eEleLoadStep.EleLoadStep_Start;

        m_MapiID = aMapID;
        m_LoadFirst = bLoadFirst;
        var _path = string.Format(cRes_Map_Data_Path, m_MapiID);
        var _ab = RMSGlobal.GetMapABDir(cMap_Ele_List_AB);

        CGResource.LoadResByAB(_path, "map", _ab, SetElementList);
    }

    /// <summary> 檢查一次 Map_Elememt_MapItem.Map 是否存在, 存在就讀入資訊 </summary>
    void SetElementList(string assetName, UnityEngine.Object asset, params object[] args)
    {
        // On a load failure the map has no elements, and its load goes on.
        if (asset == null)
        {
            Debug.LogError("SetElementList asset is null !");
            // ClearEleCount releases the previous map's elements before the step goes to Done.
            ClearEleCount();
            m_LoadStep = eEleLoadStep.EleLoadStep_Done;
            return;
        }

        // A non-text asset is logged and leaves the step at Start, so bloading stays true.
        TextAsset _EleListAsset = asset as TextAsset;
        if (_EleListAsset == null)
        {
            Debug.LogError("SetElementList text Error !! file:" + assetName);
            return;
        }

        // Old elements are released before the new list is read, so a map with fewer elements
        // leaves the rest of the pool unused.
        ClearEleCount();

        sMapElement _NowEle = new sMapElement();

        // An empty file still passes through Wait, where an element count of zero turns the step
        // Done at once.
        if (_EleListAsset.text == string.Empty)
        {
            m_LoadStep = eEleLoadStep.EleLoadStep_Wait;
            UpdateMapEle();
            return;
        }

        string _EleName = string.Empty;

        // Each line holds a name, x, y, level, start frame and flag, separated by commas. A line
        // with fewer than six fields, or a value that does not parse, throws from the indexing or
        // the conversions.
        string[] _SubElement = _EleListAsset.text.Trim().Split('\n');
        for (int i = 0; i < _SubElement.Length; i++)
        {
            string[] _NowEleItem = _SubElement[i].Split(',');

            // Each line starts from a blank element, so AniSwitch and AutoFrame (only ever set to 1
            // here) do not carry over to later lines whose Flag lacks the bit.
            _NowEle = new sMapElement();
            _NowEle.AniName = _NowEleItem[0];
            _NowEle.Pos.x = System.Convert.ToInt32(_NowEleItem[1]);
            _NowEle.Pos.y = System.Convert.ToInt32(_NowEleItem[2]);
            _NowEle.Level = System.Convert.ToByte(_NowEleItem[3]);
            _NowEle.StartFrame = System.Convert.ToByte(_NowEleItem[4]);
            // The element first shows its start frame.
            _NowEle.FrameCount = _NowEle.StartFrame;
            _NowEle.Flag = System.Convert.ToUInt16(_NowEleItem[5]);

            // Bit 1 turns on animation, and bit 2 makes the animation loop only when bit 1 is also
            // set: flag 3 loops, while flag 2 stays still.
            if ((_NowEle.Flag & 1) == 1) //有動畫
            {
                _NowEle.AniSwitch = 1;
                if ((_NowEle.Flag & 2) == 2) { _NowEle.AutoFrame = 1; }
            }

            _EleName = string.Format(cMap_Ele_Name, (i + 1));
            Map_Element_Base _Ele = GetFreeEle();
            _Ele.LoadElementData(m_MapiID, _NowEle);
        }

        // UpdateMapEle runs here at once, so each element starts its texture load without waiting
        // for the next outside call.
        m_LoadStep = eEleLoadStep.EleLoadStep_Wait;
        UpdateMapEle();
    }

    void ClearEleCount() //換Map 時 清除 Element 資訊
    {
        for (int i = 0; i < m_EleCount; i++)
        {
            m_Map_Element[i].ClearInfo();
        }
        m_EleCount = 0;
    }

    /// <summary>然取得Map_Element 是否有可用的 Map_Element_Base, 沒有就建立新的再 add 進 list</summary>
    Map_Element_Base GetFreeEle()
    {
        // Reuses the pooled element at m_EleCount when one exists; otherwise it makes a new child
        // of the pool named from its position, so the third one becomes m_Element_003.
        Map_Element_Base _NowEleBase = null;
        if (m_Map_Element.Count <= m_EleCount)
        {
            string _EleName = string.Format(cMap_Ele_Name, (m_EleCount + 1));
            _NowEleBase = new GameObject(_EleName).AddComponent<Map_Element_Base>();
            _NowEleBase.gameObject.layer = this.gameObject.layer;
            _NowEleBase.transform.SetParent(m_ElePool.transform);

            m_Map_Element.Add(_NowEleBase);
        }
        else { _NowEleBase = m_Map_Element[m_EleCount]; }

        m_EleCount++;
        return _NowEleBase;
    }

    #region - 改變Map上的物件 Effect
    /// <summary>
    /// Index is checked against the pool size, and a call made before the load is Done is logged
    /// but still applied.
    /// </summary>
    public void ReSetElement(int Index, byte FrameCount, byte Lv, int ShiftX, int ShiftY, ushort Flag)
    {
        if (
            Index < 0 || Index >= m_Map_Element.Count
        )
        {
            Debug.LogError("ReSetElement  element Index error, Index:" + Index.ToString());
            return;
        }

        if (m_LoadStep != eEleLoadStep.EleLoadStep_Done)
        {
            Debug.LogError("ReSetElement  element too early!!");
        }

        if (Index >= m_Map_Element.Count)
        {
            Debug.LogError("ReSetElement  element is m_Map_Element.Count !!");
        }
        else { m_Map_Element[Index].ReSetElementInfo(FrameCount, Lv, ShiftX, ShiftY, Flag); }

    }

    /// <summary> 透過index取得物件座標 </summary>
    public Vector3 GetElementPos(int Index)
    {
        // Indexes outside the current map's elements give Vector3.zero rather than an error.
        if (Index < 0 || Index >= m_EleCount)
        {
            return Vector3.zero;
        }
        return m_Map_Element[Index].transform.localPosition;
    }

    #endregion
    #region - 清除
    /// <summary>
    /// Clearing the static flag lets a later instance run Initialize again.
    /// </summary>
    void OnDestroy()
    {
        initialized = false;
        Destroy(m_ElePool);
    }
    #endregion
}
