/*
 * Keeps one persistent map controller that reads a table of map sizes, then on each map load
 * fetches the wallpaper, scene elements, doors, walkability grid and navmesh, and holds the
 * per-frame update until they are all ready. Coordinates move between three spaces: map pixels
 * with y growing downward, world units (pixels × 0.01, y negated), and a grid of 16-pixel cells.
 * The camera follows a focus role and is clamped to the map edges, and each move refreshes the
 * draw and show windows that the wallpaper and elements read. Pointer events go to RoomManager
 * first and reach the Lua callbacks only when it does not consume them. Awake must run before any
 * static entry point, and InitializeObj must run before LuaLoadMap so that the map table can fill.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.AI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

/// <summary>
/// Singleton: Awake stores itself in instance, and every static method here goes through that
/// field.
/// </summary>
public class MapManager : MonoBehaviour
{
    #region Define
    /// <summary>
    /// Map ids from ROOMBASENUM to ROOMBASENUM_Max inclusive get the larger camera size, and
    /// ROOMBASENUM itself always builds its navmesh from the block grid.
    /// </summary>
    public const int ROOMBASENUM = 100000000;
    public const int ROOMBASENUM_Max = 109999999;
    
    static public string cMapEleAssetName = "map_{0}";
    //帧渲染频率控制 
    private DateTime m_NextTime;
    /// <summary>
    /// Each timestamp holds the earliest time its task may run again, so each task runs at most
    /// once per interval whatever the frame rate.
    /// </summary>
    private DateTime m_Role_Move_Time;
    private System.DateTime m_Ele_Time;
    private System.DateTime m_CheckOver_Time;

    /// <summary>
    /// Set once in InitializeObj from the camera's orthographicSize at that moment, and unchanged
    /// when ReSetCameraOrthographicSize later resizes the camera.
    /// </summary>
    public float m_View_Width { get; private set; }
    public float m_View_Height { get; private set; }
    public float m_Half_View_Width { get; private set; }
    public float m_Half_View_Height { get; private set; }

    public const int CheckMoveTargetSampleCount = 20;

    /// <summary>
    /// The Draw bounds are in map pixels with y pointing down, and the Show bounds are in world
    /// units; CaluDrawPort recomputes both.
    /// </summary>
    public float m_Draw_Left { get; private set; }
    public float m_Draw_Right { get; private set; }
    public float m_Draw_Top { get; private set; }
    public float m_Draw_Bottom { get; private set; }
    public float m_Show_Left { get; private set; }
    public float m_Show_Right { get; private set; }
    public float m_Show_Top { get; private set; }
    public float m_Show_Bottom { get; private set; }
    /// <summary>
    /// The camera's half extents in world units, refreshed by ReSetCameraOrthographicSize on each
    /// map load and used for the Show bounds.
    /// </summary>
    private float m_Camera_Width;
    private float m_Camera_Height;
    private int m_half_View_Pix_H;
    private int m_half_View_Pix_W;
    private sMapData m_nowMap;
    private static string cRes_Map_Info = "Map_Info";
    public static string cRes_Map_Data = "map_data";
    private static string cRes_Map_BLock_Ele = "map_block_ele";
    private static string cRes_Map_BlockFile = "Map_Block_{0}";
    public static string cRes_LockName_always = "map_always";
    public static string cRes_LockName = "map_lock_";
    /// <summary>
    /// Pixel size of one wallpaper piece, also used as the extra margin around the Draw bounds.
    /// </summary>
    public static int cView_Pice_Size = 128;
    private bool bLoadWallPaper = false;
    private MapWallPaper m_WallPaper;
    Map_Element m_MapElement;
    private Map_Event_Door m_MapEventDoor;
    /// <summary>
    /// One map pixel is 0.01 world units, so a 250-pixel offset is 2.5 world units, and
    /// cMapRatioRevert turns world units back into pixels.
    /// </summary>
    public static float cMapRatio = 0.01f;
    public static int cMapRatioRevert = 100;
    public static float cFlt_MaP_Base_Z = 1.1f;
    public static float cFlt_MaP_Ele_Z = 1f;
    /// <summary>
    /// Throttle intervals in milliseconds, compared against DateTime.Now rather than frame time.
    /// </summary>
    public static double cDble_Interval_Time = 80; //ms
    public static double cDble_Role_Move_Time = 30; //ms
    public static double cDble_Ele_Time = 150; //ms
    public static double cCheck_Over_Time = 100; //ms
    //显示阻挡
    public bool m_bShow_SetScene = false;
    public bool m_bShow_Block = false;
    private int m_Block_W;
    private int m_Block_H;
    /// <summary>
    /// Set by LuaLoadMap, then called once and cleared by CheckLoadOver when the load completes.
    /// </summary>
    LuaFunction m_LoadMapCallback = null;
    /// <summary>
    /// initialized turns on at the end of InitializeObj and gates FixedUpdate; initializzing blocks
    /// a second run. PrepareReload clears both flags.
    /// </summary>
    public static bool initialized = false;
    public static bool initializzing = false;
    public static MapManager instance = null;
    private Role_MoveController m_MoveController = new Role_MoveController();
    Camera m_MainCamera;
    Role_3d_base m_Role_3d_base;
    public Role_3d_base m_CameraFocusRole;
    public GameObject TargetPositionFlag;
    #endregion
    enum eMapLoadStep
    {
        Load_Done,
        Load_Map_Base,
        Load_Map_Elemet,
        Load_Map_Over,
    }

    private eMapLoadStep m_loadstep = eMapLoadStep.Load_Done;

    /// <summary> 触场控制 </summary>
    #region Touch
    LuaFunction aMouseDown = null;

    // ReSharper disable once UnusedMember.Global
    public static void SetMouseDown(LuaFunction aLuaFun)
    {
        // These setters dereference instance, so they need Awake to have run; a later call
        // replaces the earlier handler.
        instance.aMouseDown = aLuaFun;
    }

    LuaFunction aMouseUp = null;

    // ReSharper disable once UnusedMember.Global
    public static void SetMouseUp(LuaFunction aLuaFun)
    {
        instance.aMouseUp = aLuaFun;
    }

    LuaFunction aMouseDrag = null;

    // ReSharper disable once UnusedMember.Global
    public static void SetMouseDrag(LuaFunction aLuaFun)
    {
        instance.aMouseDrag = aLuaFun;
    }
    #endregion

    public static string GetMapLoackName
    {
        get
        {
            // Empty until a map has loaded; otherwise the lock prefix plus the id, so map 1001
            // gives "map_lock_1001".
            if (instance.MapID == null)
            {
                return string.Empty;
            }
            return cRes_LockName + instance.MapID;
        }
    }

    private bool m_IsMouseDown;

    public void Start()
    {
        // Start runs after Awake, so these build settings are ready before any BuildNavMesh. The
        // tile size is overridden to 512, the minimum region area is one cell's size, and the
        // agent radius is zero.
        navMeshBuildSourceList.Capacity = 76800;
        navMeshBuildSettings.overrideTileSize = true;
        navMeshBuildSettings.tileSize = 512;
        navMeshBuildSettings.minRegionArea = cFlt_Block_Size;
        navMeshBuildSettings.agentRadius = 0f;
    }

    public void DoMouseDown()
    {
        // The flag is set before RoomManager can consume the event, so a focus loss still sends a
        // matching up.
        m_IsMouseDown = true;
        if (RoomManagerInstance.OnMouseEvent(RoomManager.PointerEvent.Down))
            return;
        if (instance.aMouseDown != null)
        {
            instance.aMouseDown.Call();
        }
    }
    
    public void DoMouseUp()
    {
        m_IsMouseDown = false;
        if (RoomManagerInstance.OnMouseEvent(RoomManager.PointerEvent.Up))
            return;
        if (instance.aMouseUp != null)
        {
            instance.aMouseUp.Call();
        }
    }

    public void DoMouseDrag()
    {
        if (RoomManagerInstance.OnMouseEvent(RoomManager.PointerEvent.Drag))
            return;

        if (instance.aMouseDrag != null)
        {
            instance.aMouseDrag.Call();
        }

        // Any drag not consumed by RoomManager also hides the move-target marker, after the Lua
        // handler has run.
        instance.CloseTargetPostionFlag();
    }

    public RoomManager RoomManagerInstance { get;private set; }

    public sMapData NowMap
    {
        get { return m_nowMap; }
    }

    private Dictionary<string, sMapData> m_MapData = new Dictionary<string, sMapData>();

    public Transform MainRole
    {
        get { return m_Role_3d_base.transform; }
    }

    public Vector3 GetFindPathGoal()
    {
        return m_Role_3d_base.GetFindPathGoal();
    }
    
    public Map_Event_Door MapEventDoor
    {
        get { return m_MapEventDoor; }
    }

    public Camera MainCamera
    {
        get { return m_MainCamera; }
    }

    public bool SetCameraFocusRole(Role_3d_base aRole)
    {
        m_CameraFocusRole = aRole;
        return true;
    }
    public bool TargetPositionFlagActive
    {
        get
        {
            return TargetPositionFlag == null ? false : TargetPositionFlag.activeInHierarchy;
        }
    }

    public void ReSetCameraOrthographicSize()
    {
        int MapId = CommonUtils.ToInt(this.NowMap.MapId);
        // Maps wider than 900 pixels, or ids in the room range, use size 2.8; all others use 2.25.
        // The size is written only when it differs.
        if (this.NowMap.Width > 900 || (MapId >= ROOMBASENUM && MapId <= ROOMBASENUM_Max))
        {
            if(this.m_MainCamera.orthographicSize != 2.8f)
                this.m_MainCamera.orthographicSize = 2.8f;
        }
        else
        {
            if (this.m_MainCamera.orthographicSize != 2.25f)
                this.m_MainCamera.orthographicSize = 2.25f;
        }
        Vector2 aVec2 = UnityEngine.Random.insideUnitCircle * Screen.height;
        if (m_MainCamera.orthographic)
        {
            // For an orthographic camera the half-height is orthographicSize itself. For a
            // perspective camera it is tan(fov/2) times the camera's distance from the origin.
            m_Camera_Height = m_MainCamera.orthographicSize;
        }
        else
        {
            m_Camera_Height = Mathf.Tan(m_MainCamera.fieldOfView*0.5f*Mathf.Deg2Rad)*Vector3.Magnitude(m_MainCamera.transform.position);
        }
        m_Camera_Width = m_Camera_Height*m_MainCamera.aspect;
    }

    public void SetCameraPosition(Vector3 position)
    {
        m_MainCamera.transform.localPosition = position;
        // The Draw and Show windows must be recomputed before UpdateMapEle reads them.
        CaluDrawPort();
        m_MapElement.UpdateMapEle();
    }
    #region 初始化
    void Awake()
    {
        Debug.Log("MapManager  Awake");
        // DontDestroyOnLoad keeps this object, and the instance pointing to it, across scene
        // loads.
        instance = this;
        m_MainCamera = Camera.main;
        DontDestroyOnLoad(gameObject);
    }

    void OnApplicationFocus(bool focus)
    {
        // Losing focus while the pointer is down sends a synthetic up, so Lua and RoomManager
        // never keep a stale pressed state.
        if (!focus && m_IsMouseDown)
        {
            m_IsMouseDown = false;
            DoMouseUp();
        }
    }
    

    public static void Initialize()
    {
        instance.InitializeObj();
    }

    public void InitializeObj()
    {
        // Makes repeated Initialize calls no-ops until PrepareReload clears both flags.
        if (initialized || initializzing)
            return;
        initializzing = true;
        // With orthographicSize 2.25 and a 16:9 aspect, the view is 4.5 by 8.0 world units.
        m_View_Height = 2*m_MainCamera.orthographicSize;
        m_View_Width = m_View_Height*m_MainCamera.aspect;

        // The wallpaper loads its pieces across these half extents.
        m_Half_View_Width = m_View_Width*0.5f;
        m_Half_View_Height = m_View_Height*0.5f;

        // Continuing that example, the half view is 450/2 = 225 pixels high and 800/2 = 400 pixels
        // wide.
        m_half_View_Pix_H = (int) (m_View_Height*cMapRatioRevert)/2;
        m_half_View_Pix_W = (int) (m_View_Width*cMapRatioRevert)/2;

        CaluDrawPort();

        m_WallPaper = gameObject.AddComponent<MapWallPaper>();
        m_WallPaper.gameObject.layer = gameObject.layer;
        m_WallPaper.Initialize(cView_Pice_Size, m_Half_View_Width, m_Half_View_Height);
        m_MapElement = gameObject.AddComponent<Map_Element>();
        m_MapElement.gameObject.layer = gameObject.layer;
        m_MapElement.Initialize();
        m_MapEventDoor = new GameObject("Map_Event_Door").AddComponent<Map_Event_Door>();
        m_MapEventDoor.gameObject.layer = gameObject.layer;
        m_MapEventDoor.transform.SetParent(transform);
        m_MapEventDoor.Initialize();
        RoomManagerInstance = gameObject.AddComponent<RoomManager>();
        // RoomManager receives the 16-pixel cell width that the block grid here uses.
        RoomManagerInstance.ObstacleSideLength = cInt_Block_Width;

        // Role index 0 is the main role; RoleMoveTo also moves index 0.
        m_Role_3d_base = Role_Manager.instance.GetRole(0);
        m_Role_3d_base.bMainRole = true;
        SetCameraFocusRole(m_Role_3d_base);
        string file = RMSGlobal.GetMapABDir(cRes_Map_Data);
        // Loaded asynchronously: m_MapData stays empty until LoadAllMapData runs, and a LoadMap
        // before then logs an error and returns.
        CGResource.LoadResByAB(cRes_Map_Info, cRes_LockName_always, file, LoadAllMapData);
        CGResource.LoadRes("TargetPositionFlag", string.Empty,LoadTargetPositionFlag);
        // Set before the asynchronous loads finish; with no map loading, CheckLoadOver returns
        // true at once and FixedUpdate proceeds.
        initialized = true;
    }
    #endregion

    #region 运行时管理
    void FixedUpdate()
    {
        if (!initialized)
            return;
        MapManager_Update();
    }

    void Update()
    {
        // Role logic runs here at most every 80 ms, apart from the 30 ms movement step in
        // MapManager_Update.
        if (m_NextTime < DateTime.Now)
        {
            m_NextTime = DateTime.Now.AddMilliseconds(cDble_Interval_Time); //帧频率控制        
            Role_Manager.instance.Role_Manager_Update(false);
        }
    }
    private void CaluDrawPort()
    {
        // The camera is at world (5.0, -3.0), so it is at pixel (500, 300). With half view 400 by
        // 225, Left = 500-400-128 = -28 and Right = 500+400+256 = 1156. Top = 300-225-128 = -53
        // and Bottom = 300+225+256 = 781.
        int nTmp_X = (int) (m_MainCamera.transform.localPosition.x*cMapRatioRevert);
        int nTmp_Y = -(int) (m_MainCamera.transform.localPosition.y*cMapRatioRevert);

        m_Draw_Left = nTmp_X - m_half_View_Pix_W - cView_Pice_Size;
        m_Draw_Right = nTmp_X + m_half_View_Pix_W + cView_Pice_Size*2;
        m_Draw_Top = nTmp_Y - m_half_View_Pix_H - cView_Pice_Size;
        m_Draw_Bottom = nTmp_Y + m_half_View_Pix_H + cView_Pice_Size*2;

        float tmp_camera_x = m_MainCamera.transform.localPosition.x;
        float tmp_camera_y = m_MainCamera.transform.localPosition.y;

        // The Show window spans twice the camera's half extents on each side of the camera
        // position, in world units.
        m_Show_Left = tmp_camera_x - m_Camera_Width*2f;
        m_Show_Right = tmp_camera_x + m_Camera_Width*2f;
        m_Show_Top = tmp_camera_y - m_Camera_Height*2f;
        m_Show_Bottom = tmp_camera_y + m_Camera_Height*2f;
    }

    private void MapManager_Update(bool bForce = false)
    {
        // While a map is loading, nothing below runs, so roles, the camera and elements wait for
        // every resource.
        if (!CheckLoadOver())
            return;
        
        ShowBlockLine();
        // Movement and the camera follow share the 30 ms step, so the camera never reads a role
        // position older than that step. bForce skips all three throttles.
        if (m_Role_Move_Time < DateTime.Now || bForce)
        {
            m_Role_Move_Time = DateTime.Now.AddMilliseconds(cDble_Role_Move_Time);

            Role_Manager.instance.Role_Manager_Moving_Update();

            UpdateView();
        }

        if (bForce && m_NextTime < DateTime.Now)
        {
            m_NextTime = DateTime.Now.AddMilliseconds(cDble_Interval_Time); //帧频率控制        
            Role_Manager.instance.Role_Manager_Update(bForce);
        }


        // Elements and doors refresh every 150 ms.
        if (m_Ele_Time < DateTime.Now || bForce)
        {
            m_Ele_Time = DateTime.Now.AddMilliseconds(cDble_Ele_Time);
            m_MapElement.UpdateMapEle();
            m_MapEventDoor.UpdateDoor();
        }
    }
    #endregion

    private void LoadAllMapData(string assetName, Object asset, params object[] args)
    {
        if (asset == null)
        {
            Debug.LogError("LoadAllMapData asset is null !");
            return;
        }
        TextAsset text = asset as TextAsset;
        if (text == null)
        {
            Debug.LogError("LoadAllMapData text Error !! file:" + cRes_Map_Data);
            return;
        }
        // Each line is expected as id,width,height,blockW,blockH. A line with fewer fields, or
        // with a non-numeric size, throws and stops the parse.
        string[] mapData = text.text.Trim().Split('\n');
        for (int i = 0; i < mapData.Length; i++)
        {
            sMapData data = new sMapData();
            string[] wp = mapData[i].Split(',');

            data.MapId = wp[0];
            data.Width = Convert.ToInt32(wp[1]);
            data.Height = Convert.ToInt32(wp[2]);
            data.Block_W = Convert.ToInt32(wp[3]);
            data.Block_H = Convert.ToInt32(wp[4]);
			
            // When an id repeats, the first line wins.
            if (!m_MapData.ContainsKey(data.MapId))
            {
                m_MapData.Add(data.MapId, data);
            }
        }
    }

    private void LoadTargetPositionFlag(string assetName, Object asset, params object[] args)
    {
        if (asset == null)
        {
            return;
        }
        // The marker is parented here and starts hidden; ShowTargetPostionFlag turns it on.
        TargetPositionFlag = Instantiate(asset) as GameObject;
        TargetPositionFlag.transform.SetParent(transform);
        TargetPositionFlag.SetActive(false);
    }

    private void ShowTargetPostionFlag(Vector3 aGol)
    {
        // Until the marker has loaded (or when its load failed) there is none to show.
        if (TargetPositionFlag == null)
            return;
        // The goal is shifted by the main role's TargetFixPox offset. z is 0.9, which is below the
        // element z of 1 and the base z of 1.1.
        TargetPositionFlag.transform.SetPositionAndRotation(new Vector3(aGol.x + m_Role_3d_base.TargetFixPox().x, aGol.y + m_Role_3d_base.TargetFixPox().y, 0.9f), TargetPositionFlag.transform.rotation);
        TargetPositionFlag.SetActive(true);
    }

    public void CloseTargetPostionFlag()
    {
        if (TargetPositionFlagActive)
            TargetPositionFlag.SetActive(false);
    }

    public static void LuaLoadMap(int aMapId, int aDoorMapId, LuaFunction aCallback,bool bLoadFirst)
    {
        instance.m_LoadMapCallback = aCallback;
        instance.LoadMap(aMapId, aDoorMapId, bLoadFirst);
    }
    public string MapID { get; private set; }
    public bool bLoadMap { get; private set; }

    void LoadMapCallBack()
    {
        // Runs when the wallpaper reports it has loaded. It also resizes the camera for the new
        // map.
        ReSetCameraOrthographicSize();
        bLoadWallPaper = true;
    }

    private bool CheckLoadOver()
    {
        // This is the load barrier. It polls at most every 100 ms and needs element loading to
        // have finished, the wallpaper callback to have fired and the navmesh to be ready. Only
        // then does it fire the Lua callback and clear bLoadMap.
        if (!bLoadMap)
            return true;       
        if (m_CheckOver_Time < DateTime.Now)
            m_CheckOver_Time = DateTime.Now.AddMilliseconds(cCheck_Over_Time);
        else
            return false;
        if (m_MapElement.bloading)
        {
            // Element updates keep going while elements load, because the normal update path is
            // blocked.
            m_MapElement.UpdateMapEle();
            return false;
        }

        if (!bLoadWallPaper)
        {
            return false;
        }
        if(!bIsNavmeshReady)
        {
            return false;
        }

        if (m_LoadMapCallback != null)
        {
            m_LoadMapCallback.Call();
            m_LoadMapCallback = null;
        }

        bLoadMap = false;
        return true;
    }
    private void LoadMap(int aMapId, int aDoorMapId, bool bLoadFirst = false)
    {
        int MapId = aMapId;

        // Ids are looked up as decimal strings, so 1001 matches the table key "1001". An unknown
        // id starts no load.
        if (m_MapData.ContainsKey(MapId.ToString()))
        {
            m_nowMap = m_MapData[MapId.ToString()];
        }
        else
        {
            Debug.LogError("ReadElementData m_MapData Error, MapId: " + aMapId);
            return;
        }
        MapID = m_nowMap.MapId;
		
        bLoadMap = true;

        // The grid size is the pixel size divided by 16 with integer division, so a
        // 2000-pixel-wide map has 125 columns.
        m_Block_W = m_nowMap.Width/cInt_Block_Width;
        m_Block_H = m_nowMap.Height/cInt_Block_Width;

        // nowMap must be set first, because the camera clamp reads its width and height. The
        // forced move recentres even when the role has not moved.
        CaluCarmaraPos(m_Role_3d_base.RolePos, true);
        UpdateView();
        LoadBlockRes(m_nowMap.MapId);

        // The flag is cleared before the wallpaper load starts, so a callback that fires during
        // the call still leaves it true.
        bLoadWallPaper = false;
        m_WallPaper.LoadMapWallPaper(m_nowMap, LoadMapCallBack);
        m_MapElement.LoadElemet(m_nowMap.MapId, bLoadFirst);
        m_MapEventDoor.LoadMapDoor(aDoorMapId);
        CGResource.UnLoadRes();
    }

    public static void SetRolePos(int aMapId, ushort x, ushort y)
    {
        // When the id is unknown, a height of 1 is passed to SetPos.
        int nHeight = 1;
        if (instance.m_MapData.ContainsKey(aMapId.ToString()))
        {
            nHeight = instance.m_MapData[aMapId.ToString()].Height;
        }
        instance.m_Role_3d_base.SetPos(x, y, nHeight);
    }

    private void LoadBlockRes(string aMapId)
    {
        string aRlt = string.Format(cRes_Map_BlockFile, aMapId);
        string file = RMSGlobal.GetMapABDir(cRes_Map_Data);
        // The readiness flags are cleared before the requests go out, so a result from the
        // previous map cannot complete this load.
        bIsNavmeshReady = false;
        bIsBlockReady = bBuildOnBlock = false;
        CGResource.LoadResByAB(aRlt, cRes_LockName_always, file, SetBlockRes);
        // MapID must be a decimal integer here, because int.Parse throws otherwise.
        if(ShouldLoadNavmeshFromFile(int.Parse(MapID)))
        CGResource.LoadResByAB(aRlt+navMeshAssetSuffix, cRes_LockName_always, RMSGlobal.GetMapABDir(cRes_NavMeshAb), SetNavMesh);
    }
    private const string cRes_NavMeshAb = "map_navmesh";

    private const string navMeshAssetSuffix = "_NavmeshData.asset";
    bool bIsNavmeshReady = false;
    private NavMeshDataInstance currentNavMeshDataInstance;
    void SetNavMesh(string assetName, Object asset, params object[] args)
    {
        // Only one navmesh instance exists at a time; the previous map's instance is removed
        // before anything is added.
        if (currentNavMeshDataInstance.valid)
        {
            currentNavMeshDataInstance.Remove();
        }
        if (asset == null)
        {
            Debug.LogError("Navmesh asset is null !");
            // A missing or wrong-type asset falls back to building from the block grid when
            // bAllowLoadNavmeshFailAutoBuild is on. Otherwise bIsNavmeshReady stays false.
            if(bAllowLoadNavmeshFailAutoBuild)
            BuildNavMeshOnBlock();
            return;
        }
        NavMeshData aAsset = asset as NavMeshData;
        if (aAsset == null)
        {
            Debug.LogError("Navmesh Error, MapId: " + assetName);
            if (bAllowLoadNavmeshFailAutoBuild)
                BuildNavMeshOnBlock();
            return;
        }
        // The -90° turn about X maps a baked point (x, 0, z) to (x, z, 0), laying the XZ navmesh
        // onto the XY map plane.
        currentNavMeshDataInstance = NavMesh.AddNavMeshData(aAsset, Vector3.zero, Quaternion.Euler(-90, 0, 0));
        bIsNavmeshReady = true;
    }
    void SetBlockRes(string assetName, Object asset, params object[] args)
    {
        if (asset == null)
        {
            Debug.LogError("SetBlockRes asset is null !");
            return;
        }
        TextAsset aAsset = asset as TextAsset;
        if (aAsset == null)
        {
            Debug.LogError("SetBlockRes Error, MapId: " + assetName);
            return;
        }
        // The asset's bytes replace the whole grid array, so the grid's length follows the asset.
        m_BlockAy = aAsset.bytes;
        bIsBlockReady = true;
        CGResource.Unload(assetName);
        // The grid is built from when this map has no navmesh file, or when the file load already
        // failed and BuildNavMeshOnBlock is waiting for these bytes.
        if (!ShouldLoadNavmeshFromFile(int.Parse(MapID)) || bBuildOnBlock)
            BuildNavMesh();
    }
    bool bIsBlockReady = false;
    bool bBuildOnBlock = false;
    // The fallback build for a missing navmesh asset waits for this map's block bytes too: it runs
    // now if they are in, else from SetBlockRes.
    void BuildNavMeshOnBlock()
    {
        bBuildOnBlock = true;
        if (bIsBlockReady)
            BuildNavMesh();
    }

    private void OnMouseClick()
    {
        if (RoomManagerInstance.OnMouseEvent(RoomManager.PointerEvent.Click))
            return;
        if (m_Role_3d_base == null)
        {
            return;
        }
        // The click's screen point becomes a world point on the camera's near plane, and its z is
        // then ignored by the grid conversion.
        Vector3 WorldPoint = m_MainCamera.ScreenToWorldPoint(Input.mousePosition);
        RoleMoveTo(WorldPoint);
    }

    public static void DoMouseClick()
    {
        instance.OnMouseClick();
    }

    public bool RoleMoveTo(Vector3 aGol)
    {
        // The marker is shown only when the move starts, at aGol as RoleStartMove may have
        // adjusted it.
        if (Role_Manager.RoleStartMove(0, ref aGol, true, true))
        {
            ShowTargetPostionFlag(aGol);
            return true;
        }
        return false;
    }

    public bool RoleMoveToByIdx(int idx, ref Vector3 aGol)
    {
        return Role_Manager.RoleStartMove(idx, ref aGol, true, true);
    }

    /// <summary>
    /// 检测给的坐标是否为阻塞区
    /// </summary>
    /// <param name="agoal"> 世界坐标 </param>
    /// <param name="aGol">返回修正过的对应坐标</param>
    public bool CheckMoveTarget(ref Vector3 agoal, ref sMapPos aGol)
    {
        int offset = 0;
        return CheckMoveTarget(ref agoal, ref aGol, ref offset);
    }

    /// <summary>
    /// 检测给的坐标是否为阻塞区
    /// </summary>
    /// <param name="agoal"> 世界坐标 </param>
    /// <param name="aGol">返回修正过的对应坐标</param>
    /// <param name="offset">偏移量</param>
    public bool CheckMoveTarget(ref Vector3 agoal, ref sMapPos aGol,ref int offset)
    {
        // aGol gets the absolute grid cell, so y counts rows downward. A free cell with offset 0
        // returns true and leaves agoal unchanged.
        var absMapPos = WorldToMapGridAbs(agoal);
        aGol = absMapPos;
        if (IsBlock(absMapPos.x, absMapPos.y) || offset > 0)
        {
            while (offset < CheckMoveTargetSampleCount)
            {
                // Each step tries a single distance in one direction, rotating +x, +y, -x, -y.
                // Offsets 0..19 therefore test x+0, y+1, x-2, y-3, x+4 and so on. The ref offset
                // comes back holding the offset that succeeded, or 20 when all failed.
                switch (offset % 4)
                {
                    case 0:
                        if (!IsBlock(absMapPos.x + offset, absMapPos.y))
                        {
                            aGol.x += offset;
                            // On success agoal moves to the centre of the free cell, and aGol
                            // moves by the same number of cells.
                            agoal = MapGridToWorld(absMapPos.x + offset, absMapPos.y);
                            return true;
                        }
                        break;
                    case 1:
                        if (!IsBlock(absMapPos.x, absMapPos.y + offset))
                        {
                            aGol.y += offset;
                            agoal = MapGridToWorld(absMapPos.x, absMapPos.y + offset);
                            return true;
                        }
                        break;
                    case 2:
                        if (!IsBlock(absMapPos.x - offset, absMapPos.y))
                        {
                            aGol.x -= offset;
                            agoal = MapGridToWorld(absMapPos.x - offset, absMapPos.y);
                            return true;
                        }
                        break;
                    case 3:
                        if (!IsBlock(absMapPos.x, absMapPos.y - offset))
                        {
                            aGol.y -= offset;
                            agoal = MapGridToWorld(absMapPos.x, absMapPos.y - offset);
                            return true;
                        }
                        break;
                }
                offset++;
            }
        }
        else
            return true;
        return false;
    }
    public void IsTooNear(Vector3 aPos)
    {
        m_MapEventDoor.IsTooNear(aPos);
    }

    public static sMapPos WorldToMapGrid(Vector3 aPos)
    {
        sMapPos aRlt = new sMapPos();
        // For world point (1.0, -0.5), the pixels are (100, -50). Integer division gives cells
        // 100/16 = 6 and -50/16 = -3, because division truncates toward zero before FloorToInt
        // sees the value.
        int nMapPos_X = Mathf.FloorToInt(aPos.x*cMapRatioRevert);
        int nMapPos_Y = Mathf.FloorToInt(aPos.y*cMapRatioRevert);
        aRlt.x = Mathf.FloorToInt(nMapPos_X/cInt_Block_Width);
        aRlt.y = Mathf.FloorToInt(nMapPos_Y/cInt_Block_Width);
        return aRlt;
    }
    public static sMapPos WorldToMapGridAbs(Vector3 aPos)
    {
        sMapPos aRlt = WorldToMapGrid(aPos);
        // Taking absolute values flips the negative world y into a positive row index, so the
        // earlier example becomes cell (6, 3).
        aRlt.x = Mathf.Abs(aRlt.x);
        aRlt.y = Mathf.Abs(aRlt.y);
        return aRlt;
    }

    public static Vector3 MapGridToWorld(int x, int y)
    {
        // This returns the centre of a cell. Cell (6, 3) gives (6×0.16+0.08, -3×0.16-0.08) =
        // (1.04, -0.56).
        return new Vector3((x)*cFlt_Block_Size + cFlt_Block_Size*0.5f, -(y)*cFlt_Block_Size - cFlt_Block_Size*0.5f, 0);
    }

    public static Vector3 MapToWorld(uint x, uint y)
    {
        float fPosX = x;
        // Map pixels go to world units with y flipped, so (250, 100) becomes (2.5, -1.0).
        float fPosY = -(long) y;
        return new Vector3(fPosX*cMapRatio, fPosY*cMapRatio, 0);
    }

    public static sMapPos WorldToMap(Vector3 aPos)
    {
        sMapPos aRlt = new sMapPos();
        // This inverts MapToWorld up to float rounding, so (2.5, -1.0) gives (250, 100).
        aRlt.x = Mathf.FloorToInt(aPos.x/cMapRatio);
        aRlt.y = Mathf.FloorToInt(-aPos.y/cMapRatio);
        return aRlt;
    }

    private void UpdateView()
    {
        if (m_CameraFocusRole != null)
        {
            CaluCarmaraPos(m_CameraFocusRole.transform.localPosition);
        }
        m_WallPaper.MapWallPaper_Update();
    }
    

    Vector3 m_OldMainCaPos = Vector3.zero;

    private bool CaluCarmaraPos(Vector3 aPos, bool bForce = false)
    {
        // An unchanged focus position skips the clamp and the draw-port work unless the move is
        // forced.
        if (m_OldMainCaPos == aPos && !bForce)
        {
            return false;
        }

        Vector3 tmpMainCaPos = aPos;
        m_OldMainCaPos = aPos;

        float nHight = m_View_Height;
        float nWidth = m_View_Width;
        float nMapMaxW = NowMap.Width*cMapRatio;
        float nMapMaxH = NowMap.Height*cMapRatio;

        // If the map is no wider than the view, the camera centres on it: a 600-pixel map with an
        // 8-unit view gives x = 3. Otherwise x is clamped to [view/2, mapW - view/2], so on a
        // 20-unit map a role at 1 gives 4 and a role at 19 gives 16.
        if (nMapMaxW <= nWidth)
        {
            tmpMainCaPos.x = nMapMaxW*0.5f;
        }
            //人物位于X轴的中点 
        else if (tmpMainCaPos.x < nWidth*0.5f)
        {
            tmpMainCaPos.x = nWidth*0.5f;
        }
        else if (tmpMainCaPos.x > nMapMaxW - (nWidth*0.5f))
        {
            tmpMainCaPos.x = nMapMaxW - (nWidth*0.5f);
        }

        // Y runs downward into negative values. On a 15-unit-tall map with a 4.5 view, y is kept
        // within [-12.75, -2.25], and a map shorter than the view centres at -mapH/2.
        if (nMapMaxH <= nHight)
        {
            tmpMainCaPos.y = -nMapMaxH*0.5f;
        }
            //Y轴
        else if (tmpMainCaPos.y > -nHight*0.5f)
        {
            tmpMainCaPos.y = -nHight*0.5f;
        }
        else if (tmpMainCaPos.y < -nMapMaxH + nHight*0.5f)
        {
            tmpMainCaPos.y = -nMapMaxH + nHight*0.5f;
        }


        Vector3 aNewPos = new Vector3(tmpMainCaPos.x, tmpMainCaPos.y, 0);
        m_MainCamera.transform.SetPositionAndRotation(aNewPos, m_MainCamera.transform.rotation);

        CaluDrawPort();
        return true;
    }

    public static void ReSetElement(int Index, byte FrameCount, byte Lv, int ShiftX, int ShiftY, ushort Flag)
    {
        instance.m_MapElement.ReSetElement(Index, FrameCount, Lv, ShiftX, ShiftY, Flag);
    }

    public static Vector3 GetElementPos(int Index)
    {
        return instance.m_MapElement.GetElementPos(Index);
    }

    // ReSharper disable once UnusedMember.Global
    public void SetBlock(int index, byte value)
    {
        // No range check is made here: an index outside the array throws.
        m_BlockAy[index] = value;
    }
    private static int cInt_Block_Width = 16;
    public static float cFlt_Block_Size = cInt_Block_Width*cMapRatio;
    /// <summary>
    /// Shared by all instances and kept across map loads; SetBlockRes swaps in each map's bytes.
    /// </summary>
    private static byte[] m_BlockAy = new byte[76800];
    public bool IsBlock(int x, int y)
    {
        // Cells outside the map's grid count as blocked, and indexes past the array count as free.
        // Only a byte equal to 1 blocks. For example, Block_W 125 and cell (3, 2) read index
        // 2×125+3 = 253.
        if ((x < 0 || y < 0) || (x >= NowMap.Block_W || y >= NowMap.Block_H))
        {
            return true;
        }
        long nIdx = y*NowMap.Block_W + x;
        if (nIdx >= m_BlockAy.Length)
        {
            return false;
        }
        if (m_BlockAy[nIdx] == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 激活关闭传送门
    /// </summary>
    /// <param name="active"></param>
    // ReSharper disable once UnusedMember.Global
    public void SetEventDoorActive(bool active)
    {
        m_MapEventDoor.gameObject.SetActive(active);
    }

    private void ShowBlockLine()
    {
        // Debug.DrawLine output appears only in the editor's Scene view. It shows green grid lines
        // and a red cross on each blocked cell.
        if (!m_bShow_Block)
            return;
        
        float nStartX = 0;
        float nEndX = nStartX + NowMap.Width*cMapRatio;
        float nStartY = 0;
        float nEndY = nStartY - NowMap.Height*cMapRatio;
        //画横线
        for (int i = 0; i < NowMap.Block_H; i++)
        {
            Debug.DrawLine(new Vector3(nStartX, nStartY - (i*cFlt_Block_Size), 0), new Vector3(nEndX, nStartY - (i*cFlt_Block_Size), 0), Color.green);
        }
        //画竖线
        for (int i = 0; i < NowMap.Block_W; i++)
        {
            Debug.DrawLine(new Vector3(nStartX + (i*cFlt_Block_Size), nStartY, 0), new Vector3(nStartX + (i*cFlt_Block_Size), nEndY, 0), Color.green);
        }
        //画叉叉
        for (int y = 0; y < NowMap.Block_H; y++)
        {
            for (int x = 0; x < NowMap.Block_W; x++)
            {
                if (m_BlockAy[(y*NowMap.Block_W) + x] == 1)
                {
                    Debug.DrawLine(new Vector3(nStartX + (x*cFlt_Block_Size), nStartY - (y*cFlt_Block_Size), 0), new Vector3(nStartX + ((x + 1)*cFlt_Block_Size), nStartY - ((y + 1)*cFlt_Block_Size), 0), Color.red);
                    Debug.DrawLine(new Vector3(nStartX + ((x + 1)*cFlt_Block_Size), nStartY - (y*cFlt_Block_Size), 0), new Vector3(nStartX + (x*cFlt_Block_Size), nStartY - ((y + 1)*cFlt_Block_Size), 0), Color.red);
                }
            }
        }
    }
    public void BuildNavMesh()
    {
        if (currentNavMeshDataInstance.valid)
        {
            currentNavMeshDataInstance.Remove();
        }
        // Each free cell becomes a flat box 1.5 cells wide and deep, so neighbouring boxes overlap
        // by a quarter cell on each side.
        Vector3 size = new Vector3(cFlt_Block_Size*1.5f, 0, cFlt_Block_Size*1.5f);
        navMeshBuildSourceList.Clear();
        for (int i = 0; i < NowMap.Block_H; i++)
        {
            for (int j = 0; j < NowMap.Block_W; j++)
            {
                if (m_BlockAy[(i * NowMap.Block_W) + j] != 1)
                {
                    // A free cell in column 2, row 1 is centred at (0.4, -0.24).
                    // MakeNavMeshBuildSource places it at (0.4, 0, -0.24), and the -90° instance
                    // rotation returns it to (0.4, -0.24, 0).
                    Vector3 pos = new Vector3((j + .5f) * cFlt_Block_Size, -(i + .5f) * cFlt_Block_Size, 0);
                    navMeshBuildSourceList.Add(MakeNavMeshBuildSource(pos, size));
                }
            }
        }
        // The fixed 10000-unit bounds centred at the origin enclose every cell position that this
        // grid produces.
        NavMeshData navMeshData = NavMeshBuilder.BuildNavMeshData(
                    navMeshBuildSettings,
                    navMeshBuildSourceList,
                    new Bounds(Vector3.zero, new Vector3(10000, 10000, 10000)),
                    default(Vector3),
                    Quaternion.identity);
        currentNavMeshDataInstance = NavMesh.AddNavMeshData(navMeshData, Vector3.zero, Quaternion.Euler(-90, 0, 0));
        bIsNavmeshReady = true;
    }
    bool bGetNavmeshFromFile = true;
    bool bAllowLoadNavmeshFailAutoBuild = true;
    private bool ShouldLoadNavmeshFromFile(int mapId)
    {
        // The room base map always builds from its block grid; other maps follow
        // bGetNavmeshFromFile.
        if (mapId == MapManager.ROOMBASENUM)
            return false;
        return bGetNavmeshFromFile;
    }
    NavMeshBuildSettings navMeshBuildSettings = new NavMeshBuildSettings();
    List<NavMeshBuildSource> navMeshBuildSourceList = new List<NavMeshBuildSource>();
    public NavMeshBuildSource MakeNavMeshBuildSource(Vector3 position, Vector3 size)
    {
        // The map's y goes into the source's z, because NavMeshBuilder bakes on the XZ plane.
        return new NavMeshBuildSource() { shape = NavMeshBuildSourceShape.Box, size = size, transform = Matrix4x4.Translate(new Vector3(position.x, 0, position.y)) };
    }
    public static void PrepareReload() {
        // Clearing both flags lets InitializeObj run again. The components added there are
        // destroyed, and the map table is emptied so that it reloads.
        initialized = false;
        initializzing = false;
         if (instance)
        {
            instance.m_MapData.Clear();
            Destroy(instance.m_WallPaper);
            Destroy(instance.m_MapElement);
            Destroy(instance.m_MapEventDoor.gameObject);
            Destroy(instance.RoomManagerInstance);
            Destroy(instance.TargetPositionFlag);
        }
    }
}
