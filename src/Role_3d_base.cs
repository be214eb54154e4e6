/*
 * Drives one map character: a ManPic_Role_Show child draws it, a Role_MoveController supplies
 * waypoints, and a collider with an EventTrigger forwards pointer events to Lua callbacks.
 * Initialize or SetDefault must run first; until then Role_3d_Update and Role_Moving_Update do
 * nothing, and moving also needs a positive ManID. Each waypoint becomes a timed segment. Moving
 * advances the transform by the elapsed Environment.TickCount milliseconds, takes the next
 * waypoint on arrival and stops when the controller returns Vector3.zero. The main role also sends
 * packets with its move target and its stop position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LuaInterface;

//<summary>
//內容:角色
//<summary>
public class Role_3d_base : MonoBehaviour
{

    public eNpc_Action m_NowAct; //自己正在執行的動作
    public eDirection m_Dir;     //自己的方向

    private float m_goal_Y_Off = 0;
    public float goal_Y_Off
    {
        get { return m_goal_Y_Off; }
    }
    /// <summary>
    /// Written by ManPic_FixPos whenever the picture show reports its offset.
    /// </summary>
    public Vector3 m_FixPos { get; private set; }

    public int show_id { get; private set; }


    public eNpc_Action NowAct
    {
        get { return m_NowAct; }
    }
    public eDirection NowDir
    {
        get { return m_Dir; }
    }
    public eRole_Kind Role_Kind
    {
        get { return m_Role_Kind; }
    }

    // 移動決定時間
    private int m_MoveTime;
    // 移動終點時間
    private int m_ArriveTime;
    // 移動需要時間
    private int m_NeedTime;
    // 移動方向與距離
    private Vector2 m_MoveDis;
    /// <summary>
    /// Only the main role sends move and stop packets.
    /// </summary>
    private bool m_bMainRole = false;
    public bool bMainRole
    {
        get { return m_bMainRole; }
        set { m_bMainRole = value; }
    }

    /// <summary>
    /// Without a MapManager this is 1, so CalZpos does not divide by zero and Moving still updates
    /// the position.
    /// </summary>
    private float MapHeight
    {
        get
        {
            if (MapManager.instance == null)
                return 1;
            return MapManager.instance.NowMap.Height;
        }
    }
    /// <summary>
    /// Without a MapManager this is 0.
    /// </summary>
    private float MapRatio
    {
        get
        {
            if (MapManager.instance == null)
                return 0;
            return MapManager.cMapRatio;
        }
    }

    public bool m_bShow_SetDress;
    public bool m_bShow_SetAct;
    private ManPic_Role_Show m_ManPic_Role_Show;
    public ManPic_Role_Show GetManPicShow() { return m_ManPic_Role_Show; }


    private Role_MoveController m_MoveController;

    /// <summary>
    /// A goal equal to Vector3.zero means there is no current target; IsMoving, Moving and
    /// MoveNextPos all read it that way, so a waypoint exactly at the origin ends the walk.
    /// </summary>
    private UnityEngine.Vector3 m_pregoal_pos = UnityEngine.Vector3.zero;
    private UnityEngine.Vector3 m_goal_pos = UnityEngine.Vector3.zero;


    private bool initialized = false;
    public bool bMoving { get; set; }

    private eRole_Kind m_Role_Kind = eRole_Kind.eRole_Kind_Role;
    private int m_LoadCount = 0;
    /// <summary>
    /// Starts true so that the SetVisible(false) in Initialize reaches Role_Manager once.
    /// </summary>
    private bool m_bSee = true;
    private long m_ManID = 0;
    public long ManID
    {
        get { return m_ManID; }
    }

    public void SetMainID(long aValue)
    {
        m_ManID = aValue;
    }
    /// <summary>
    /// Vector3 is a struct, so this returns a copy and changing it does not move the role.
    /// </summary>
    public UnityEngine.Vector3 RolePos
    {
        get
        {
            Vector3 PlayerPos = this.transform.position;
            return new Vector3(PlayerPos.x, PlayerPos.y, PlayerPos.z);
        }
    }
    UnityEngine.GameObject m_HudObj;
    /// <summary>
    /// World units per millisecond, recomputed from RoleSpeedRate each time a segment starts.
    /// </summary>
    private float m_MoveSpeed = Role_Manager.cFlo_Walk_Add;
    private float m_SpeedRate = 1.0f;

    /// <summary>
    /// Counts successful MoveTo calls and is never reset here.
    /// </summary>
    private int m_findPathCount = 0;

    public int FindPathCount {
        get
        {
            return m_findPathCount;
        }
    }

    private LuaFunction aMouseClick;
    private LuaFunction aMouseUp;
    private LuaFunction aMouseDrag;
    private object[] LuaMouseClickArgs;
    private object[] LuaMouseUpArgs;
    private object[] LuaMouseDragArgs;

    private LuaFunction m_StopMoveCallBack;
    private LuaFunction m_FixPosCallback;
    private LuaFunction m_StartMoveCallback;
    private object[] m_StopMoveLuaArgs;
    private object[] m_FixPosArgs;
    private object[] m_StartMoveArgs;

    /// <summary>
    /// Each of these setters replaces the previous function and argument array. Passing null turns
    /// the event off, because every caller checks for null first.
    /// </summary>
    public void SetMouseClick(LuaFunction aLuaFun, params object[] args)
    {
        aMouseClick = aLuaFun;
        LuaMouseClickArgs = args;
    }

    public void SetMouseUp(LuaFunction aLuaFun, params object[] args)
    {
        aMouseUp = aLuaFun;
        LuaMouseUpArgs = args;
    }

    public void SetMouseDrag(LuaFunction aLuaFun, params object[] args)
    {
        aMouseDrag = aLuaFun;
        LuaMouseDragArgs = args;
    }

    /// <summary>
    /// The stop callback fires once: MoveNextPos clears it right after calling it when the path
    /// runs out.
    /// </summary>
    public void SetStopMoveCallBack(LuaFunction aLuaFun, params object[] args)
    {
        m_StopMoveCallBack = aLuaFun;
        m_StopMoveLuaArgs = args;
    }

    public void SetFixPosCallback(LuaFunction aLuaFun, params object[] args)
    {
        m_FixPosCallback = aLuaFun;
        m_FixPosArgs = args;
    }

    public void SetStartMoveCallback(LuaFunction aLuaFun, params object[] args)
    {
        m_StartMoveCallback = aLuaFun;
        m_StartMoveArgs = args;
    }
    public void SetMoveTargetPos(Vector3 aPos)
    {
        m_MovetargetPos = aPos;
    }
    public void SetRoleCirclePos(Vector3 aPos)
    {
        m_RoleCirclePos = aPos;
    }

    //腳底下圓的座標(逆向燈光位置)
    private Vector3 m_MovetargetPos = Role_Manager.cRoleTargeLighFixPos;
    /// <summary>
    /// Initialize sets both this and the target light position to (0, -1, 0).
    /// </summary>
    public Vector3 m_RoleCirclePos { get; private set; }
    #region 設定動作順序改變的Callback
    private LuaFunction m_ActChangeCallback;
    private object m_ActChangeCaller;
    private object[] m_ActChangeArgs;
    /// <summary>
    /// The callback runs with caller and args before m_NowAct changes, so reading NowAct inside it
    /// still gives the previous action.
    /// </summary>
    public void SetActChangeCallback(LuaFunction aLuaFun, object caller, params object[] args)
    {
        m_ActChangeCallback = aLuaFun;
        m_ActChangeCaller = caller;
        m_ActChangeArgs = args;
    }
    #endregion


    void Awake()
    {

    }
    void OnDestroy()
    {

    }

    public void SetFakeId(int aValue)
    {
        if (m_ManPic_Role_Show != null)
        {
            m_ManPic_Role_Show.SetShowNpcId(aValue, false);
        }
    }

    public bool IsMoving()
    {
        return m_goal_pos != UnityEngine.Vector3.zero;
    }

    public bool bHaveHud()
    {
        return (m_HudObj != null);
    }
    /// <summary>
    /// Destroys any HUD object attached earlier, then keeps the new one; passing null just removes
    /// the old HUD.
    /// </summary>
    public void SetRoleHUDLua(UnityEngine.GameObject hud)
    {
        if (m_HudObj)
        {
            GameObject.Destroy(m_HudObj);
        }
        m_HudObj = hud;
        if (!m_HudObj)
        {
            return;
        }
    }
    public float RoleSpeedRate { get { return m_SpeedRate; } set { m_SpeedRate = value; } }

    #region 初始化
    /// <summary>
    /// Runs once; later calls return early, so a different aKind passed afterwards is ignored. The
    /// role stays hidden until the first ShowRole3d.
    /// </summary>
    public void Initialize(eRole_Kind aKind)
    {
        if (initialized) return;
        show_id = 0;

        if (m_MoveController == null)
            m_MoveController = new Role_MoveController();

        m_Role_Kind = aKind;

        m_MovetargetPos = new Vector3(0, -1, 0);
        m_RoleCirclePos = new Vector3(0, -1, 0);

        SetVisible(false);
        initialized = true;
    }

    /// <summary>
    /// Builds a new child picture show in single-sprite mode and moves it to this object's layer.
    /// ManPic_FixPos is handed over as its position callback.
    /// </summary>
    public void CreateManPicShow()
    {
        m_ManPic_Role_Show = new GameObject("ManPic_Role_Show").AddComponent<ManPic_Role_Show>();
        m_ManPic_Role_Show.transform.SetParent(this.transform);
        m_ManPic_Role_Show.Initialize(m_Role_Kind, ManPic_FixPos);
        m_ManPic_Role_Show.SetUpdateAction(m_ManPic_Role_Show.ManPic_Show_Mode_SingleSprite_Initialize, m_ManPic_Role_Show.ManPic_Show_Mode_SingleSprite_Update, null);

        LuaHelper.SetLayerRecursively(m_ManPic_Role_Show.transform, this.gameObject.layer);
    }

    /// <summary>
    /// Adopts an existing picture show for slot aRoleIdx instead of creating a new one.
    /// </summary>
    public void SetManPicShow(ManPic_Role_Show aPicShow, int aRoleIdx)
    {
        m_ManPic_Role_Show = aPicShow;
        m_ManPic_Role_Show.transform.SetParent(this.transform);
        m_ManPic_Role_Show.SetNewRoleAndCallBack(this, aRoleIdx, ManPic_FixPos);


        LuaHelper.SetLayerRecursively(m_ManPic_Role_Show.transform, this.gameObject.layer);
    }

    /// <summary>
    /// Unlike ClearRole, this also drops the reference, so later updates skip the picture entirely.
    /// </summary>
    public void ClearManPicShow()
    {
        if (m_ManPic_Role_Show)
        {
            m_ManPic_Role_Show.CleanManPic();
        }
        m_ManPic_Role_Show = null;
    }

    /// <summary>
    /// Role_Manager is told only when the value actually changes.
    /// </summary>
    private void SetVisible(bool aValue)
    {
        if (m_bSee == aValue) return;
        m_bSee = aValue;
        Role_Manager.Role_NoSee_Set(this, aValue);
    }
    #endregion
    /// <summary>
    /// Called back by the picture show with its fix offset, and fires the Lua fix-position callback
    /// before resizing the collider. For picture-data-only roles the box matches the picture size
    /// scaled by cMapRatio, and its center is shifted half a size right and down from aPos, making
    /// aPos the top-left corner. Other roles get fixed sizes, with a separate center for NPCs.
    /// </summary>
    private void ManPic_FixPos(UnityEngine.Vector3 aPos)
    {
        m_FixPos = aPos;
        if (m_FixPosCallback != null)
        {
            m_FixPosCallback.Call<object[]>(m_FixPosArgs);
        }
        BoxCollider aBoxCollider = this.gameObject.GetComponent<BoxCollider>();
        if (aBoxCollider != null)
        {
            if (m_ManPic_Role_Show.m_bPicDataOnly)
            {
                aBoxCollider.size = new Vector3(m_ManPic_Role_Show.GetNpcShowPicWidth() * MapManager.cMapRatio, m_ManPic_Role_Show.GetNpcShowPicHeight() * MapManager.cMapRatio, 1);
                aBoxCollider.center = new Vector3(aBoxCollider.size.x * 0.5f + aPos.x, aPos.y - aBoxCollider.size.y * 0.5f, 0);
            }
            else
            {
                if (m_Role_Kind == eRole_Kind.eRole_Kind_Role)
                {
                    aBoxCollider.center = Role_Manager.cBoxCenterPos;
                }
                else
                {
                    aBoxCollider.center = Role_Manager.cBoxCenterPos_NPC;
                }

                aBoxCollider.size = Role_Manager.cBoxSize;
            }
        }
    }

    #region 初始化設定動作  
    /// <summary>
    /// 初始化設定動作
    /// </summary>
    public void SetDefault(eRole_Kind aKind)
    {

        Initialize(aKind);


        transform.SetPositionAndRotation(Role_Manager.cDefualtPos, transform.rotation);
        // A Canvas needs a RectTransform, so adding one gives the object a RectTransform for
        // GetComponent to find below. The top-left pivot and 1×1 size anchor the role at its
        // position.
        var canvas = this.gameObject.AddComponent<Canvas>();
        var rectTransform = gameObject.GetComponent<RectTransform>();


        rectTransform.pivot = new Vector2(0, 1);
        rectTransform.sizeDelta = new Vector2(1, 1);

        gameObject.GetComponent<Canvas>().overrideSorting = true;

        canvas.worldCamera = MapManager.instance.MainCamera;

        // Pointer down, up and drag entries forward to MouseDown, MouseUp and MouseDrag, which
        // call whatever Lua functions are registered when the event happens.
        var mouseDown = new EventTrigger.Entry();
        var eventtr = this.gameObject.AddComponent<EventTrigger>();

        mouseDown.eventID = EventTriggerType.PointerDown;
        mouseDown.callback.AddListener((eventData) => { MouseDown(); });
        eventtr.triggers.Add(mouseDown);
        var mouseUp = new EventTrigger.Entry();
        mouseUp.eventID = EventTriggerType.PointerUp;
        mouseUp.callback.AddListener((eventData) => { MouseUp(); });
        eventtr.triggers.Add(mouseUp);

        var mouseDrag = new EventTrigger.Entry();
        mouseDrag.eventID = EventTriggerType.Drag;
        mouseDrag.callback.AddListener((eventData) => { MouseDrag(); });
        eventtr.triggers.Add(mouseDrag);

        // The collider gives pointer raycasts something to hit; ManPic_FixPos resizes it later.
        BoxCollider aBoxCollider = this.gameObject.AddComponent<BoxCollider>();

        aBoxCollider.center = Role_Manager.cBoxCenterPos;

        aBoxCollider.size = Role_Manager.cBoxSize;

    }
    #endregion
    #region 清除角色
    /// <summary>
    /// Parks the role at the default position and hides it, but keeps the picture show object so it
    /// can be reused.
    /// </summary>
    public void ClearRole()
    {
        transform.SetPositionAndRotation(Role_Manager.cDefualtPos, transform.rotation);
        m_goal_Y_Off = 0;
        SetVisible(false);



        if (m_ManPic_Role_Show)
        {
            m_ManPic_Role_Show.CleanManPic();
        }
    }
    #endregion
    #region 取得尋路終點
    public Vector3 GetFindPathGoal()
    {
        return m_MoveController.GetFindPathGoal();
    }

    public int GetMovePathCount()
    {
        return m_MoveController.GetMovePathCount();
    }

    public int GetMovePathNow()
    {
        return m_MoveController.GetMovePathNow();
    }

    public Vector3 GetMovePath(int index)
    {
        return m_MoveController.GetMovePath(index);
    }

    public Vector3[] GetPath()
    {
        return m_MoveController.GetPath();
    }
    #endregion

    #region 設定角色
    /// <summary>
    /// An id of 0 means no role is shown, so ClearRole runs first only when the previous id was
    /// non-zero.
    /// </summary>
    public void SetNpcId(int aNpcId, bool bPicDataOnly = false)
    {

        if (show_id != 0)
        {
            ClearRole();
        }
        show_id = aNpcId;



        if (m_ManPic_Role_Show != null)
        {
            m_ManPic_Role_Show.SetShowNpcId(show_id, bPicDataOnly);
        }





    }
    #endregion

    #region Update
    public void Role_3d_Update()
    {
        if (!initialized) return;

        ShowRole3d();
    }
    public void Role_Moving_Update()
    {
        if (!initialized) return;

        if (ManID <= 0)
        {
            return;
        }
        Moving();
    }
    #endregion
    /// <summary>
    /// With m_bShow_SetAct set, the current action is reapplied on every update, which also fires
    /// the action-change callback each time.
    /// </summary>
    private void ShowRole3d()
    {
        if (m_bShow_SetAct)
        {
            Role3dSetAct(m_NowAct);
        }

        if (m_ManPic_Role_Show != null)
        {

            m_ManPic_Role_Show.ManPic_Show_Update();

        }

        // After the first update this no longer reaches Role_Manager until the role is hidden
        // again.
        SetVisible(true);

    }


    public void Role3dSetAct(eNpc_Action aNewAct)
    {
        // Returns early when the action is unchanged, unless m_bShow_SetAct forces it to be
        // reapplied.
        if (m_NowAct == aNewAct && !m_bShow_SetAct) return;

        if (m_ActChangeCallback != null)
        {
            m_ActChangeCallback.Call<object, object[]>(m_ActChangeCaller, m_ActChangeArgs);
        }

        m_NowAct = aNewAct;

        if (m_ManPic_Role_Show != null)
        {
            m_ManPic_Role_Show.Role3dSetAct(m_NowAct);
        }
    }

    #region  設定方向
    public void Red3dSetDir(eDirection aNewDir)
    {
        if (m_Dir == aNewDir) return;

        m_Dir = aNewDir;


        if (m_ManPic_Role_Show != null)
        {
            m_ManPic_Role_Show.Red3dSetDir(m_Dir);
        }

    }
    public void Red3dSetDir(int aNewDir)
    {
        // Compares the raw value first, so an unchanged direction is neither cast nor passed on.
        if ((int)m_Dir == aNewDir) return;
        Red3dSetDir((eDirection)aNewDir);
    }
    #endregion
    #region 角色狀態
    public void MouseDown()
    {
        if (aMouseClick != null)
        {
            aMouseClick.Call<object[]>(LuaMouseClickArgs);
        }
    }

    public void MouseUp()
    {
        if (aMouseUp != null)
        {
            aMouseUp.Call<object[]>(LuaMouseUpArgs);
        }
    }

    public void MouseDrag()
    {
        if (aMouseDrag != null)
        {
            aMouseDrag.Call<object[]>(LuaMouseDragArgs);
        }
    }
    #endregion

    #region 移動

    /// <summary>
    /// 走一段移動
    /// </summary>
    /// <param name="aTarget"></param>
    /// <param name="aGol"></param>
    /// <param name="bSend"></param>
    /// <returns></returns>
    public bool MoveTo(Vector3 aTarget, sMapPos aGol,int aBlockWidth, bool bSend = true)
    {
        // World轉Grid
        if (m_MoveController.FindingPath(MapManager.WorldToMapGridAbs(RolePos), aGol, aBlockWidth))
        {
            // Reached only when pathfinding from the role's current grid cell to aGol succeeds. On
            // failure MoveTo returns false and leaves the current movement untouched.
            if (m_StartMoveCallback != null)
            {
                m_StartMoveCallback.Call<object[], Vector3>(m_StartMoveArgs, aTarget);
            }

            m_findPathCount++;

            // Passing true restarts the segment clock at the current tick and takes the first step
            // at once.
            MoveNextPos(true);
            if (m_bMainRole && bSend)
            {
                // The target goes out as map coordinates in two ushorts, with packet ids 4 and 1.
                sMapPos aPos = MapManager.WorldToMap(aTarget);
                
                Packet.sendPacket.Clear();
                Packet.sendPacket.AddUshort((ushort)aPos.x);
                Packet.sendPacket.AddUshort((ushort)aPos.y);
                VelmeNix.SendPacket(4, 1, Packet.sendPacket);
            }
            return true;
        }
        return false;

    }

    /// <summary>
    /// ClearMovePath, AddMovePos and StartMove let a caller feed waypoints directly. StartMove
    /// begins walking like MoveTo but without pathfinding, the start callback, the counter or the
    /// packet.
    /// </summary>
    public void ClearMovePath()
    {
        m_MoveController.ResetMoveCount();
    }

    public void AddMovePos(UnityEngine.Vector3 aPos)
    {
        m_MoveController.AddMovePos(aPos);
    }

    public void StartMove()
    {
        MoveNextPos(true);
    }

    /// <summary>
    /// Takes the next waypoint. If the controller returns Vector3.zero the path is done, so the
    /// role stops, the main role sends its stop position, and the one-shot stop callback fires.
    /// </summary>
    private void MoveNextPos(bool bfirst = false)
    {

        m_pregoal_pos = m_goal_pos;
        m_goal_pos = m_MoveController.NextMovePos();
        if (m_goal_pos == UnityEngine.Vector3.zero)
        {
            
            StopMove(true);
            if (m_StopMoveCallBack != null)
            {
                m_StopMoveCallBack.Call<object[]>(m_StopMoveLuaArgs);
                m_StopMoveCallBack = null;
            }
        }
        else
        {
            SetMoveTime(bfirst);
            Moving();
        }
    }

    private void SetMoveTime(bool bfirst = false)
    {
        ReSetMoveTime(bfirst);
        // The goal is passed first and the role second; get_drct then returns the direction from
        // the role toward the goal.
        eDirection aDir = get_drct(m_goal_pos.x, m_goal_pos.y, RolePos.x, RolePos.y);
        Red3dSetDir(aDir);
        Role3dSetAct(eNpc_Action.Action_Walk);
    }

    /// <summary>
    /// NeedTime is the segment length in milliseconds: a distance of 2 units at 0.005 units per ms
    /// gives 400. m_MoveDis is the whole segment's displacement, so a later step of MoveDis ×
    /// elapsed / NeedTime covers the matching share. With bfirst false, m_MoveTime keeps the tick
    /// of the last update, so the time since then also counts toward the new segment.
    /// </summary>
    public void ReSetMoveTime(bool bfirst = true)
    {
        Vector3 pos = RolePos;
        m_MoveSpeed = Role_Manager.cFlo_Walk_Add * RoleSpeedRate;
        float fDis = Vector2.Distance(new Vector2(m_goal_pos.x, m_goal_pos.y), new Vector2(pos.x, pos.y));
        m_NeedTime = Mathf.FloorToInt(fDis / m_MoveSpeed);
        // 跟 NeedTime 做相同運算，爲了要知道每毫秒的增加值
        m_MoveDis = new Vector2(m_goal_pos.x, m_goal_pos.y) - new Vector2(pos.x, pos.y);
        if (bfirst)
        {
            m_MoveTime = System.Environment.TickCount;
        }
        m_ArriveTime = m_MoveTime + m_NeedTime;
    }
    #endregion
    #region 停止
    /// <summary>
    /// The main role reports its position in map units as x / MapRatio and -y / MapRatio, with
    /// packet ids 4 and 2. Clearing m_goal_pos is what makes Moving stop advancing.
    /// </summary>
    public void StopMove(bool bTriggerEvent = true)
    {
        if (m_bMainRole)
        {
            Vector3 aNowPos = RolePos;
            if (bTriggerEvent)
            {
                ushort aPosx = (ushort)(aNowPos.x / MapRatio);
                ushort aPosy = (ushort)(-aNowPos.y / MapRatio);

                Packet.sendPacket.Clear();
                Packet.sendPacket.AddUshort(aPosx);
                Packet.sendPacket.AddUshort(aPosy);
                VelmeNix.SendPacket(4, 2, Packet.sendPacket);
            }
        }
        m_goal_pos = Vector3.zero;
        Role3dSetAct(eNpc_Action.Action_Rest);
        bMoving = false;
    }
    #endregion
    #region 設定位置
    public void SetPos(uint aPosX, uint aPosY, int aMapHeight)
    {
        // Converts map coordinates to world coordinates, then SetPos derives the depth from y, the
        // same way every other position update does.
        Vector3 aNewPos = MapManager.MapToWorld(aPosX, aPosY);
        SetPos(aNewPos);
    }
    public void SetPos(Vector3 aPos)
    {
        Vector3 newPos = new Vector3(aPos.x, aPos.y, CalZpos(aPos.y));
        transform.SetPositionAndRotation(newPos, transform.rotation);
    }

    #endregion

    public Vector3 TargetFixPox()
    {
        return m_MovetargetPos;
    }
    /// <summary>
    /// Depth changes linearly with y. At y = 0.32 the factor is 1 and the result equals
    /// cFlt_MaP_Base_Z; each world unit of y shifts the factor by cMapRatioRevert / MapHeight. A
    /// zero map height returns 0 instead of dividing by it.
    /// </summary>
    private float CalZpos(float aPosY)
    {
        if (MapHeight == 0)
            return 0;

        return MapManager.cFlt_MaP_Base_Z * ((MapHeight + ((aPosY - 0.32f) * MapManager.cMapRatioRevert)) / MapHeight);
    }

    #region 移動
    private void Moving()
    {
        // Without a goal there is nothing to advance.
        if (m_goal_pos == UnityEngine.Vector3.zero) return;

        Role3dSetAct(eNpc_Action.Action_Walk);
        bMoving = true;

        // 角色移動量

        Vector3 newPosStep = Vector3.zero;
        Vector3 nowPos = RolePos;
        sMapPos sNowPos = MapManager.WorldToMapGrid(nowPos);
        sMapPos sGoalPos = MapManager.WorldToMapGrid(m_goal_pos);

        Vector3 newPos = transform.position;
        bool bGoal = true;
        int tempTick = Environment.TickCount;
        // While the arrival time lies ahead, each axis moves by its share of the displacement for
        // the milliseconds since the last call. For example, with m_MoveDis.x = 2, NeedTime = 400
        // and 16 ms elapsed, the step is 0.08. A zero NeedTime makes the arrival time equal
        // m_MoveTime, so a segment shorter than one millisecond goes to the snap branch.
        if (tempTick < m_ArriveTime)
        {
            float fTimePassed = tempTick - m_MoveTime;
            newPosStep.x = m_MoveDis.x * (fTimePassed / m_NeedTime);
            newPosStep.y = m_MoveDis.y * (fTimePassed / m_NeedTime);

            // An axis snaps to the goal when its remaining distance is smaller than this step. The
            // goal counts as reached only when both axes snap. An axis with no movement has a zero
            // step and never snaps here, so purely horizontal or vertical segments finish through
            // the arrival-time branch.
            if (Mathf.Abs(nowPos.x - m_goal_pos.x) < Mathf.Abs(newPosStep.x))
            {
                newPos.x = m_goal_pos.x;
            }
            else
            {
                newPos.x += newPosStep.x;
                bGoal = false;
            }
            if (Mathf.Abs(nowPos.y - m_goal_pos.y) < Mathf.Abs(newPosStep.y))
            {
                newPos.y = m_goal_pos.y;
            }
            else
            {
                newPos.y += newPosStep.y;
                bGoal = false;
            }
        }
        else
        {

            // Past the arrival time the role jumps straight to the goal.
            newPos.x = m_goal_pos.x;
            newPos.y = m_goal_pos.y;
        }
        // The position update and the move to the next waypoint happen only when the map height is
        // non-zero.
        if (MapHeight != 0)
        {
            newPos = new Vector3(newPos.x, newPos.y, CalZpos(newPos.y));
            transform.SetPositionAndRotation(newPos, transform.rotation);

            if (bGoal)
            {
                // The next segment starts from the previous update's tick, because m_MoveTime is
                // not updated on this path.
                MoveNextPos(false);
                return;
            }
        }

        // The next call measures its elapsed time from this tick.
        m_MoveTime = tempTick;
    }


    private eDirection get_drct(float ax1, float ay1, float ax2, float ay2) 
    {
        // Coordinates are scaled by 1000 and floored to integers. xx is role minus goal on x and
        // yy is goal minus role on y. The four line tests use 0.41421, about tan 22.5°, to split
        // the plane into eight 45° sectors, and each sign combination picks a direction. Example:
        // role at (0, 0) and goal at (1, 0) give xx = -1000 and yy = 0, so aa, bb, cc and dd are
        // all negative and the result is right.
        int x1 = Mathf.FloorToInt(ax1 * 1000);
        int y1 = Mathf.FloorToInt(ay1 * 1000);
        int x2 = Mathf.FloorToInt(ax2 * 1000);
        int y2 = Mathf.FloorToInt(ay2 * 1000);

        int aa, bb, cc, dd;   
        int xx, yy;   
        xx = x2 - x1;   
        yy = y1 - y2;   
        aa = line_aa(xx, yy);   
        bb = line_bb(xx, yy);   
        cc = line_cc(xx, yy);   
        dd = line_dd(xx, yy);   
        if (cc >= 0 && bb < 0)   
            return eDirection.top;   
        else if (dd >= 0 && cc < 0)   
            return eDirection.right_top;   
        else if (aa <= 0 && dd < 0)   
            return eDirection.right;   
        else if (bb <= 0 && aa > 0)   
            return eDirection.right_under;   
        else if (cc <= 0 && bb > 0)   
            return eDirection.under;   
        else if (dd <= 0 && cc > 0)   
            return eDirection.left_under;   
        else if (aa >= 0 && dd > 0)   
            return eDirection.left;   
        else  
            return eDirection.left_top;   
    }
        /// <summary>
        /// Each line helper returns only the sign of its line expression, as 30000, 0 or -30000.
        /// </summary>
        private int line_aa(int xx, int yy)  
        {  
         float line;  
         line = 0.41421f * xx - yy;  
            if (line > 0.0)  
              return 30000;  
            else if (line == 0)  
                return 0;  
            else  
                return -30000;  
        }
        private int line_bb(int xx, int yy)  
        {  
            float line;  
            line = xx + -0.41421f * yy;  
            if (line > 0.0)  
                return 30000;  
            else if (line == 0)  
                return 0;  
            else  
                return -30000;  
        }  
        private int line_cc(int xx, int yy)  
        {  
            float line;  
            line = xx + 0.41421f * yy;  
            if (line > 0.0)  
                return 30000;  
            else if (line == 0)  
                return 0;  
            else  
                return -30000;              
        } 

        private int line_dd(int xx, int yy)  
        {  
            float line;  
            line = 0.41421f * xx + yy;   
            if (line > 0.0)  
                return 30000;  
            else if (line == 0)  
                return 0;  
            else  
                return -30000;  
        }
    #endregion
}
