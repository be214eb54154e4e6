/*
 * Keeps the scene's player roles, NPCs and pets as Role_3d_base components under pool GameObjects,
 * and offers index-based static helpers that script code calls to move, place, query and hook
 * events on them. Player roles live in a growable list filled one at a time by AddRole3dBase. NPCs
 * and pets use fixed 30-slot arrays that InitializeObj fills once. Many helpers choose the
 * collection by a kind code (1 players, 2 NPCs, 3 pets), and most return a default value or do
 * nothing when the index is out of range. Role_Manager_Update runs per-role updates with
 * screen-rectangle culling and a time budget for players, and Role_Manager_Moving_Update advances
 * movement for every role. The static initialized flag gates both updates, and PrepareReload
 * clears it together with each role's HUD script hook, so a later InitializeObj reuses the pools
 * that already exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using LuaInterface;


public class Role_Manager : MonoBehaviour
{
    /// <summary>
    /// Slot 0 of the player list is treated specially elsewhere in this class: it is updated every
    /// frame, and only it closes the map target flag when it stops.
    /// </summary>
    public const int cRoleMain = 0;   //COM主角
    public const int cRoleKeep = 1;   //修理NPC
    /// <summary>
    /// Fixed size of the NPC array; every NPC loop and bounds check here uses it, so all slots must
    /// be filled before any update runs.
    /// </summary>
    public const int cRolNpceArrayMax = 30; //主角场景NPC数量
    public const int cRolPetArrayMax = 30;  //主角场景宠物数量
    /// <summary>
    /// Upper bound on player-list indices that Role_Manager_Update walks; SetShowRoleArrayMax moves
    /// roles between the visible pool and the hidden parent when it changes, and AddRole3dBase
    /// resets it to the full count.
    /// </summary>
    private int ShowRoleArrayMax;   /*m_RoleArray显示数量*/
    /// <summary>
    /// Cursor for the time-sliced player update; it starts at 1 because index 0 is updated
    /// separately on every call, and it carries over between frames when the budget runs out.
    /// </summary>
    private int roleUpdateIndex = 1;

    ManPic_Role_Show m_TempRoleShow;
    public static Vector3 cRoleShowMoveToolPos_Fix = new Vector3(-125, 158, 0);
    public static Vector3 cRoleHudPos = new Vector3(0f, 0.64f, -1f);
    public static Vector3 cNPCHudPos = new Vector3(0.15f, 0.64f, -1f);
    public static Vector3 cDefualtPos = new Vector3(-4f, 4f, 0f);
    public static Vector3 cBoxCenterPos = new Vector3(0.02f, 0.3f, 0f);
    public static Vector3 cBoxCenterPos_NPC = new Vector3(0.15f, 0.2f, 0f);
    public static Vector3 cBoxSize = new Vector3(0.6f, 1f, 0f);
    public Role_2d_base m_Role_2d_base;
    public static Vector3 cRoleTargeLighFixPos = new Vector3(0, -1.0f, 0);
    public static Vector3 cRoleTargeLighFixPos_MoveTool = new Vector3(0, -1.5f, 0);
    public static float cFlo_Walk_Add = 0.002f;

    private Camera m_MainCamera;

    private static Role_Manager m_Instance;

    /// <summary>
    /// Time budget in seconds for one pass of player updates; 0.025 means roughly 25 ms before the
    /// loop stops and resumes from roleUpdateIndex on the next call.
    /// </summary>
    public float roleUpdateCostLimit = 0.025f;

    //角色
    private GameObject m_RolePool;
    private List<Role_3d_base> m_RoleArray;  //角色
    //NPC
    private GameObject m_NpcPool;
    private Role_3d_base[] m_NpcRoleArray;   //NPC

    private GameObject m_ThingPool;

    //宠物
    private GameObject m_PetPool;
    private Role_3d_base[] m_PetArray;

    private GameObject m_PicRoleShowPool;
    private List<ManPic_Role_Show> m_PicRoleShow;

    public Role_Manager()
    {
        // The collections are allocated here rather than in Awake, so the lists and arrays already
        // exist the moment the component is added, though the NPC and pet slots stay null until
        // InitializeObj fills them.
        m_RoleArray = new List<Role_3d_base>();
        m_NpcRoleArray = new Role_3d_base[cRolNpceArrayMax];
        m_PetArray = new Role_3d_base[cRolPetArrayMax];
        m_PicRoleShow = new List<ManPic_Role_Show>();
    }

    public static Role_Manager instance
    {
        get
        {
            // Lazily creates a host GameObject with this component when no manager exists yet;
            // Awake on the new component also assigns m_Instance and marks it to survive scene
            // loads.
            if (m_Instance == null)
            {
                m_Instance = new GameObject(typeof(Role_Manager).ToString()).AddComponent<Role_Manager>();
            }
            return m_Instance;
        }
    }

    private void Awake()
    {
        Debug.Log("Role_Manager  Awake");
        m_Instance = this;
        // The camera is cached once here, so the screen-position helpers keep using whatever
        // Camera.main was at startup.
        m_MainCamera = Camera.main;
        DontDestroyOnLoad(this.gameObject);
    }

    private void OnDestroy()
    {
        ManPicClearAll();
    }

    #region  bring lua to call
    public static void ManPicClearAll()
    {
        ManPicFileManager.ClearManPic();
    }

    public static void SetShowRoleArrayMax(int aValue)
    {
        // The old bound is remembered so only the roles between the old and new bounds are moved;
        // for example, going from 3 to 5 shows indices 3 and 4, and going from 5 to 2 hides 2, 3
        // and 4.
        int ll_oldShowRoleArrayMax = Role_Manager.instance.ShowRoleArrayMax;
        // The requested value is clamped to the number of player roles, so asking for more than
        // exist just shows them all.
        Role_Manager.instance.ShowRoleArrayMax = System.Math.Min(Role_Manager.instance.m_RoleArray.Count, aValue);

        if (ll_oldShowRoleArrayMax < Role_Manager.instance.ShowRoleArrayMax)
        {
            for (int i = ll_oldShowRoleArrayMax; i < Role_Manager.instance.ShowRoleArrayMax; ++i)
            {
                // Passing true reparents the role under its kind's visible pool.
                Role_NoSee_Set(Role_Manager.instance.m_RoleArray[i], true);
            }
        }
        else
        {
            for (int i = Role_Manager.instance.ShowRoleArrayMax; i < ll_oldShowRoleArrayMax; ++i)
            {
                // Passing false reparents the role under m_Role_NoSee, and the picture-show entry
                // at the same index is cleared, so m_PicRoleShow is expected to have at least as
                // many entries as the old bound.
                Role_NoSee_Set(Role_Manager.instance.m_RoleArray[i], false);
                Role_Manager.instance.m_PicRoleShow[i].CleanManPic();
            }
        }
    }
    #endregion

    public static GameObject ThingPool
    {
        get
        {
            return instance.m_ThingPool;
        }
    }

    public static int RoleArrayCount
    {
        get
        {
            return Role_Manager.instance.m_RoleArray.Count;
        }
    }

    public static int PicRoleShowCount
    {
        get { return Role_Manager.instance.m_PicRoleShow.Count; }
    }

    public Role_3d_base GetRole(int aRoleIdx)
    {
        // Returns null for an index outside the current player list rather than throwing.
        if (aRoleIdx < 0 || aRoleIdx >= m_RoleArray.Count)
        {
            return null;
        }

        return m_RoleArray[aRoleIdx];
    }

    public Role_3d_base GetNpc(int aRoleIdx)
    {
        if (aRoleIdx < 0 || aRoleIdx >= m_NpcRoleArray.Length)
        {
            return null;
        }

        return m_NpcRoleArray[aRoleIdx];
    }

    public Role_3d_base GetPet(int aPetIdx)
    {
        // Returns null outside the fixed 30-slot range; inside it, the slot is whatever
        // InitializeObj created.
        if (aPetIdx < 0 || aPetIdx >= cRolNpceArrayMax)
        {
            return null;
        }

        return m_PetArray[aPetIdx];
    }

    /// <summary>
    /// The kind code selects the collection: 1 players, 2 NPCs, 3 pets; any other kind, or an index
    /// outside that collection, yields null.
    /// </summary>
    public static ManPic_Role_Show Get_ManPic_Role_Show(int kind, int aPicIdx)
    {
        switch (kind)
        {
            case 1:
                if (aPicIdx < 0 || aPicIdx >= instance.m_RoleArray.Count)
                {
                    return null;
                }
                return instance.m_RoleArray[aPicIdx].GetManPicShow();
            case 2:
                if (aPicIdx < 0 || aPicIdx >= cRolNpceArrayMax)
                {
                    return null;
                }
                // Array slots are not null-checked, so for NPCs and pets this relies on
                // InitializeObj having filled every slot.
                return instance.m_NpcRoleArray[aPicIdx].GetManPicShow();
            case 3:
                if (aPicIdx < 0 || aPicIdx >= cRolPetArrayMax)
                {
                    return null;
                }
                return instance.m_PetArray[aPicIdx].GetManPicShow();
        }

        return null;
    }

    /// <summary>
    /// Linear search by ManID over the whole player list; it returns the first match, or -1 when no
    /// role carries that id.
    /// </summary>
    public static int GetRoleIdx(int aMainId)
    {
        int iCount = Role_Manager.instance.m_RoleArray.Count;
        for (int i = 0; i < iCount; ++i)
        {
            if (aMainId == Role_Manager.instance.m_RoleArray[i].ManID)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Each of the 2D helpers below ignores a null image and does nothing while m_Role_2d_base is
    /// unassigned.
    /// </summary>
    public static void SetRole2dRawRender(RawImage aRawImage)
    {
        if (aRawImage == null)
        {
            return;
        }

        if (instance.m_Role_2d_base != null)
        {
            Role_Manager.instance.m_Role_2d_base.m_Role2D_render = aRawImage;
        }
    }

    public static void GetRole2DPic(RawImage aRawImage)
    {
        if (aRawImage == null)
        {
            return;
        }

        if (instance.m_Role_2d_base != null)
        {
            Role_Manager.instance.m_Role_2d_base.SetRawImage(aRawImage);
        }
    }

    public static void GetRole2DBackPic(RawImage aRawImage)
    {
        if (aRawImage == null)
        {
            return;
        }

        if (instance.m_Role_2d_base != null)
        {
            Role_Manager.instance.m_Role_2d_base.SetBackRawImage(aRawImage);
        }
    }

    public static void Draw2DBigHead(RawImage aRawImage)
    {
        if (aRawImage == null)
        {
            return;
        }

        if (instance.m_Role_2d_base != null)
        {
            Role_Manager.instance.m_Role_2d_base.Draw2DBigHead(aRawImage);
        }
    }

    public static void Draw2DBigHeadBack(RawImage aRawImage)
    {
        if (aRawImage == null)
        {
            return;
        }

        if (instance.m_Role_2d_base != null)
        {
            Role_Manager.instance.m_Role_2d_base.Draw2DBigHeadBack(aRawImage);
        }
    }

    /// <summary>
    /// Returns 0 when the map rejects the target, 2 when the target resolves to the grid cell the
    /// role already stands on, and 1 otherwise; aRoleIdx is used without a range check, so it must
    /// be a valid player index.
    /// </summary>
    public static int MoveGridCheck(int aRoleIdx, ref Vector3 aTarget)
    {
        sMapPos lsMapPos = new sMapPos();
        // CheckMoveTarget receives the target by reference, so the caller's vector may come back
        // adjusted together with the grid cell it resolved to.
        if (MapManager.instance.CheckMoveTarget(ref aTarget, ref lsMapPos) == true)
        {
            Vector3 lvRolePos = Role_Manager.instance.m_RoleArray[aRoleIdx].RolePos;
            // The role's current world position is converted to an absolute grid cell so it can be
            // compared cell-for-cell with the target.
            sMapPos lvTopPos = MapManager.WorldToMapGridAbs(lvRolePos);

            if (lvTopPos.x == lsMapPos.x && lvTopPos.y == lsMapPos.y)
            {
                return 2; //人物在目标位置上
            }
            else
            {
                return 1;
            }
        }

        return 0;
    }

    public static void RoleStartMove(int aRoleIdx, ushort x, ushort y, bool bSend = true)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }
        // Grid coordinates are turned into a world position first, because CheckMoveTarget and
        // MoveTo work on world positions plus the resolved grid cell.
        Vector3 lvDstPos = MapManager.MapToWorld(x, y);
        sMapPos lsMapPos = new sMapPos();
        if (MapManager.instance.CheckMoveTarget(ref lvDstPos, ref lsMapPos) == true)
        {
            instance.m_RoleArray[aRoleIdx].MoveTo(lvDstPos, lsMapPos, MapManager.instance.NowMap.Height, bSend);
        }
    }

    /// <summary>
    /// Returns true as soon as one attempt both passes the map check and gets a successful MoveTo;
    /// with bFindPathOnce true, only a single attempt is made.
    /// </summary>
    public static bool RoleStartMove(int aRoleIdx, ref Vector3 aTarget, bool bSend = true, bool bFindPathOnce = true)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return false;
        }

        sMapPos lsMapPos = new sMapPos();

        // The attempt counter is handed to CheckMoveTarget by reference, so the map side can both
        // read it and change it.
        int tryCount = 0;

        do
        {
            if (MapManager.instance.CheckMoveTarget(ref aTarget, ref lsMapPos, ref tryCount) == true)
            {
                if (instance.m_RoleArray[aRoleIdx].MoveTo(aTarget, lsMapPos, MapManager.instance.NowMap.Height, bSend) == true)
                {
                    return true;
                }
            }
            tryCount++;
        } while (tryCount < 20 && !bFindPathOnce);

        return false;
    }

    /// <summary>
    /// The kind codes match Get_ManPic_Role_Show; an unknown kind does nothing.
    /// </summary>
    public static void ClearMovePath(int kind, int aRoleIdx)
    {
        switch (kind)
        {
            case 1:
                if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
                {
                    return;
                }
                instance.m_RoleArray[aRoleIdx].ClearMovePath();
                break;
            case 2:
                if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
                {
                    return;
                }
                instance.m_NpcRoleArray[aRoleIdx].ClearMovePath();
                break;
            case 3:
                if (aRoleIdx < 0 || aRoleIdx >= cRolPetArrayMax)
                {
                    return;
                }
                instance.m_PetArray[aRoleIdx].ClearMovePath();
                break;
        }
    }

    /// <summary>
    /// This overload converts grid coordinates to world space per waypoint; the other overload
    /// takes a world position directly. Both only queue a point, and StartMove begins walking the
    /// queued path.
    /// </summary>
    public static void AddMovePos(int kind, int aRoleIdx, ushort x, ushort y)
    {
        switch (kind)
        {
            case 1:
                if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
                {
                    return;
                }
                instance.m_RoleArray[aRoleIdx].AddMovePos(MapManager.MapToWorld(x, y));
                break;
            case 2:
                if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
                {
                    return;
                }
                instance.m_NpcRoleArray[aRoleIdx].AddMovePos(MapManager.MapToWorld(x, y));
                break;
            case 3:
                if (aRoleIdx < 0 || aRoleIdx >= cRolPetArrayMax)
                {
                    return;
                }
                instance.m_PetArray[aRoleIdx].AddMovePos(MapManager.MapToWorld(x, y));
                break;
        }
    }

    public static void AddMovePos(int kind, int aRoleIdx, Vector3 aPos)
    {
        switch (kind)
        {
            case 1:
                if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
                {
                    return;
                }
                instance.m_RoleArray[aRoleIdx].AddMovePos(aPos);
                break;
            case 2:
                if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
                {
                    return;
                }
                instance.m_NpcRoleArray[aRoleIdx].AddMovePos(aPos);
                break;
            case 3:
                if (aRoleIdx < 0 || aRoleIdx >= cRolPetArrayMax)
                {
                    return;
                }
                instance.m_PetArray[aRoleIdx].AddMovePos(aPos);
                break;
        }
    }

    public static void StartMove(int kind, int aRoleIdx)
    {
        switch (kind)
        {
            case 1:
                if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
                {
                    return;
                }
                // Player roles restart unconditionally, while NPCs and pets below start only if
                // they are not already moving, so repeated calls do not restart their current
                // path.
                instance.m_RoleArray[aRoleIdx].StartMove();
                break;
            case 2:
                if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
                {
                    return;
                }
                if (!instance.m_NpcRoleArray[aRoleIdx].IsMoving())
                {
                    instance.m_NpcRoleArray[aRoleIdx].StartMove();
                }
                break;
            case 3:
                if (aRoleIdx < 0 || aRoleIdx >= cRolPetArrayMax)
                {
                    return;
                }
                if (!instance.m_PetArray[aRoleIdx].IsMoving())
                {
                    instance.m_PetArray[aRoleIdx].StartMove();
                }
                break;
        }
    }

    public static void RoleCorrectMove(int aRoleIdx, ushort x, ushort y)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }
    }

    public static void SetRolePos(int aRoleIdx, ushort x, ushort y)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }
        // The grid coordinates are widened to uint, and the current map's height is passed along
        // so the role can place itself on the map.
        instance.m_RoleArray[aRoleIdx].SetPos((uint)x, (uint)y, MapManager.instance.NowMap.Height);
    }

    public static void SetRolePos(int aRoleIdx, Vector3 aPos)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }

        instance.m_RoleArray[aRoleIdx].SetPos(aPos);
    }

    public static void Red3dSetDir(int aRoleIdx, int dir)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }

        // The integer is cast directly to eDirection without a range check, so callers must pass a
        // value that enum defines.
        instance.m_RoleArray[aRoleIdx].Red3dSetDir((eDirection)dir);
    }

    public static void RoleStopMove(int aRoleIdx, bool bTriggerEvent = true)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }
        instance.m_RoleArray[aRoleIdx].StopMove(bTriggerEvent);
    }

    public static void RoleStopMoveTrigger(int aRoleIdx)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }

        // Only the role in slot 0 clears the target-position flag and runs the map's nearness
        // check with its current position; other roles pass the bounds check and do nothing.
        if (aRoleIdx == 0)
        {
            MapManager.instance.CloseTargetPostionFlag();
            MapManager.instance.IsTooNear(instance.m_RoleArray[aRoleIdx].RolePos);
        }
    }

    /// <param name="aRoleIdx">索引</param>
    /// <param name="aLuaFun">函数</param>
    public static void RoleMouseClickSet(int kind, int aRoleIdx, LuaFunction aLuaFun, params object[] args)
    {
        // In this and the other mouse and callback setters, kind 1 means the player list and any
        // other value means the NPC array; pets cannot be reached through them.
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }
            instance.m_RoleArray[aRoleIdx].SetMouseClick(aLuaFun, args);
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }
            instance.m_NpcRoleArray[aRoleIdx].SetMouseClick(aLuaFun, args);
        }
    }

    /// <param name="aRoleIdx">索引</param>
    /// <param name="aLuaFun">函数</param>
    public static void RoleMouseUpSet(int kind, int aRoleIdx, LuaFunction aLuaFun, params object[] args)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }
            instance.m_RoleArray[aRoleIdx].SetMouseUp(aLuaFun, args);
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }
            instance.m_NpcRoleArray[aRoleIdx].SetMouseUp(aLuaFun, args);
        }
    }

    /// <param name="aRoleIdx">索引</param>
    /// <param name="aLuaFun">函数</param>
    public static void RoleMouseDragSet(int kind, int aRoleIdx, LuaFunction aLuaFun, params object[] args)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }
            instance.m_RoleArray[aRoleIdx].SetMouseDrag(aLuaFun, args);

        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }
            instance.m_NpcRoleArray[aRoleIdx].SetMouseDrag(aLuaFun, args);
        }
    }


    public static Vector3 RolePos(int aRoleIdx)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            // Returns Vector3.zero for an out-of-range index, which is also a valid world
            // position, so callers cannot tell the two cases apart from the result alone.
            return Vector3.zero;
        }

        return instance.m_RoleArray[aRoleIdx].RolePos;
    }

    /// <param name="aRoleIdx">索引</param>
    /// <param name="aLuaFun">函数</param>
    public static void SetStopMoveCallBack(int kind, int aRoleIdx, LuaFunction aLuaFun, params object[] args)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }
            instance.m_RoleArray[aRoleIdx].SetStopMoveCallBack(aLuaFun, args);
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }
            instance.m_NpcRoleArray[aRoleIdx].SetStopMoveCallBack(aLuaFun, args);
        }
    }

    /// <summary>
    /// Hands the chosen role to the map manager as the camera focus; kind 1 picks a player, any
    /// other value an NPC.
    /// </summary>
    public static void SetCameraRole(int kind, int aRoleIdx)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }
            MapManager.instance.SetCameraFocusRole(instance.m_RoleArray[aRoleIdx]);
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }
            MapManager.instance.SetCameraFocusRole(instance.m_NpcRoleArray[aRoleIdx]);
        }
    }

    /// <summary>
    /// Projects the role's transform position through the cached main camera; an out-of-range index
    /// returns zero for players but Vector3.one for NPCs and pets, and an unknown kind returns
    /// zero.
    /// </summary>
    public static Vector3 GetRoleScreenPos(int kind, int aRoleIdx)
    {
        switch (kind)
        {
            case 1:
                if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
                {
                    return Vector3.zero;
                }
                return instance.m_MainCamera.WorldToScreenPoint(instance.m_RoleArray[aRoleIdx].transform.position);
            case 2:
                if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
                {
                    return Vector3.one;
                }
                return instance.m_MainCamera.WorldToScreenPoint(instance.m_NpcRoleArray[aRoleIdx].transform.position);
            case 3:
                if (aRoleIdx < 0 || aRoleIdx >= cRolPetArrayMax)
                {
                    return Vector3.one;
                }
                return instance.m_MainCamera.WorldToScreenPoint(instance.m_PetArray[aRoleIdx].transform.position);
            default:
                break;
        }

        return Vector3.zero;
    }

    public static Vector3 GetScreenPos(Vector3 aPos)
    {
        return instance.m_MainCamera.WorldToScreenPoint(aPos);
    }

    public static void ClearRole(int aRoleIdx)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return;
        }
        instance.m_RoleArray[aRoleIdx].ClearRole();
    }

    public static void SetRoleFakeId(int kind, int aRoleIdx, int aFakeId)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return;
            }

            instance.m_RoleArray[aRoleIdx].SetFakeId(aFakeId);
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return;
            }

            instance.m_NpcRoleArray[aRoleIdx].SetFakeId(aFakeId);
        }
    }

    /// <summary>
    /// Returns the role's m_Dir as an integer, or 0 for an out-of-range index, so 0 is returned
    /// both for that direction value and for a missing role.
    /// </summary>
    public static int GetRoleDirection(int kind, int aRoleIdx)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return 0;
            }

            return (int)instance.m_RoleArray[aRoleIdx].m_Dir;
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return 0;
            }

            return (int)instance.m_NpcRoleArray[aRoleIdx].m_Dir;
        }
    }

    public static Transform GetRoleTransform(int kind, int aRoleIdx)
    {
        if (kind == 1)
        {
            if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
            {
                return null;
            }

            return instance.m_RoleArray[aRoleIdx].transform;
        }
        else {
            if (aRoleIdx < 0 || aRoleIdx >= cRolNpceArrayMax)
            {
                return null;
            }

            return instance.m_NpcRoleArray[aRoleIdx].transform;
        }
    }

    public static void NpcSetPos(int aNpcIdx, ushort x, ushort y)
    {
        if (aNpcIdx < 0 || aNpcIdx >= cRolNpceArrayMax)
        {
            return;
        }
        instance.m_NpcRoleArray[aNpcIdx].SetPos((uint)x, (uint)y, MapManager.instance.NowMap.Height);
    }

    /// <summary>
    /// Same steps as the grid-coordinate RoleStartMove for players, but on the fixed NPC array;
    /// nothing happens when the map rejects the target.
    /// </summary>
    public static void NpcStartMove(int aNpcIdx, ushort x, ushort y, bool bSend = true)
    {
        if (aNpcIdx < 0 || aNpcIdx >= cRolNpceArrayMax)
        {
            return;
        }
        Vector3 lvDstPos = MapManager.MapToWorld(x, y);
        sMapPos lsMapPos = new sMapPos();
        if (MapManager.instance.CheckMoveTarget(ref lvDstPos, ref lsMapPos) == true)
        {
            instance.m_NpcRoleArray[aNpcIdx].MoveTo(lvDstPos, lsMapPos, MapManager.instance.NowMap.Height, bSend);
        }
    }

    public static void ClearNpcMovePath(int aNpcIdx)
    {
        if (aNpcIdx < 0 || aNpcIdx >= cRolNpceArrayMax)
        {
            return;
        }

        instance.m_NpcRoleArray[aNpcIdx].ClearMovePath();
    }

    public static UIEvent GetNPCEvent(int aNpcIdx)
    {
        if (aNpcIdx < 0 || aNpcIdx >= cRolNpceArrayMax)
        {
            return null;
        }
        // Returns null when the NPC's GameObject has no UIEvent component.
        return instance.m_NpcRoleArray[aNpcIdx].gameObject.GetComponent<UIEvent>();
    }

    public static void SetPetPos(int idx, ushort x, ushort y)
    {
        if (idx < 0 || idx >= cRolPetArrayMax)
        {
            return;
        }
        instance.m_PetArray[idx].SetPos((uint)x, (uint)y, MapManager.instance.NowMap.Height);
    }
    #region static func
    public static void Initialize()
    {
        instance.InitializeObj();
    }
    #endregion
    /// <summary>
    /// The initialized and initializzing flags are static, so a second call returns at once, and
    /// after PrepareReload resets them the method runs again but skips every pool and slot that
    /// already exists.
    /// </summary>
    public void InitializeObj()
    {
        if (initialized)
        {
            return;
        }

        if (initializzing)
        {
            return;
        }
        initializzing = true;

        #region 初始化
        if (m_RolePool == null)
        {
            m_RolePool = new GameObject();
            // Each pool copies the manager's layer so roles parented under it start out on that
            // layer; the picture-show pool below keeps the default layer of a new GameObject.
            m_RolePool.layer = this.gameObject.layer;
            m_RolePool.name = "m_RolePool";
            m_RolePool.transform.SetParent(this.transform);
        }

        if (m_NpcPool == null)
        {
            m_NpcPool = new GameObject();
            m_NpcPool.layer = this.gameObject.layer;
            m_NpcPool.name = "m_NpcPool";
            m_NpcPool.transform.SetParent(this.transform);
        }

        if (m_ThingPool == null)
        {
            m_ThingPool = new GameObject();
            m_ThingPool.layer = this.gameObject.layer;
            m_ThingPool.name = "m_ThingPool";
            m_ThingPool.transform.SetParent(this.transform);
        }

        if (m_PetPool == null)
        {
            m_PetPool = new GameObject();
            m_PetPool.layer = this.gameObject.layer;
            m_PetPool.name = "m_PetPool";
            m_PetPool.transform.SetParent(this.transform);
        }

        if (m_PicRoleShowPool == null)
        {
            m_PicRoleShowPool = new GameObject();
            m_PicRoleShowPool.name = "m_PicRoleShowPool";
            m_PicRoleShowPool.transform.SetParent(this.transform);
        }
        #endregion

        //角色
        InitPlayerRole();

        //NPC
        InitNpcRole();

        //宠物
        InitPet();

        // Set only after all pools and arrays are filled; both update methods return early until
        // then.
        initialized = true;
    }

    /// <summary>
    /// Creates the temporary picture holder if missing, so a reload reuses it.
    /// </summary>
    private void InitPlayerRole()
    {
        if (m_TempRoleShow != null)
            return;
        m_TempRoleShow = (new GameObject("m_TempRoleShow")).AddComponent<ManPic_Role_Show>();
        m_TempRoleShow.transform.SetParent(this.transform);
        m_TempRoleShow.Initialize(eRole_Kind.eRole_Kind_Role, null);
    }

    public static void AddRole3dBase()
    {
        // Names follow the list position before adding: with 6 roles already present, the new one
        // is named Role_0006. The method needs m_RolePool, so InitializeObj must have run first.
        Role_3d_base lRole = (new GameObject(string.Format("Role_{0:0000}", Role_Manager.instance.m_RoleArray.Count))).AddComponent<Role_3d_base>();
        lRole.transform.SetParent(Role_Manager.instance.m_RolePool.transform);

        lRole.SetDefault(eRole_Kind.eRole_Kind_Role);

        Role_Manager.instance.m_RoleArray.Add(lRole);

        // Every newly added role widens the shown range to the whole list, so a smaller limit set
        // earlier with SetShowRoleArrayMax is dropped here.
        instance.ShowRoleArrayMax = Role_Manager.instance.m_RoleArray.Count;
    }

	/// <summary>
	/// Appends a new picture show under the picture pool and puts it on that pool's layer; its
	/// index in m_PicRoleShow is the count minus one, which is the index SetManPicShowToRole
	/// expects.
	/// </summary>
	public static ManPic_Role_Show CreateManPicShow(){
        ManPic_Role_Show lManPicShow = (new GameObject("ManPic_Role_Show")).AddComponent<ManPic_Role_Show>();
        lManPicShow.transform.SetParent(instance.m_PicRoleShowPool.transform);

        LuaHelper.SetLayerRecursively(lManPicShow.transform, instance.m_PicRoleShowPool.layer);
        lManPicShow.Initialize(eRole_Kind.eRole_Kind_Role, null);
        instance.m_PicRoleShow.Add(lManPicShow);
        return lManPicShow;
    }

    public static bool SetManPicShowToRole(int aRoleIdx, int aPicIdx)
    {
        if (aRoleIdx < 0 || aRoleIdx >= instance.m_RoleArray.Count)
        {
            return false;
        }
        if (aPicIdx < 0 || aPicIdx >= instance.m_PicRoleShow.Count)
        {
            return false;
        }

        // Both indices are validated first; the role index is also passed to the role along with
        // the picture show.
        instance.m_RoleArray[aRoleIdx].SetManPicShow(instance.m_PicRoleShow[aPicIdx], aRoleIdx);
        return true;
    }

    private void InitNpcRole()
    {
        for (int i = 0; i < cRolNpceArrayMax; ++i)
        {
            if (m_NpcRoleArray[i] == null)
            {
                // Only empty slots are filled, so after a reload the existing NPC objects keep
                // their state; each new NPC gets its own picture show at creation.
                m_NpcRoleArray[i] = (new GameObject(string.Format("NpcRole_{0:000}", i))).AddComponent<Role_3d_base>();
                m_NpcRoleArray[i].transform.SetParent(m_NpcPool.transform);

                m_NpcRoleArray[i].SetDefault(eRole_Kind.eRole_Kind_Npc);
                m_NpcRoleArray[i].CreateManPicShow();
            }
        }
    }

    private void InitPet()
    {
        for (int i = 0; i < cRolPetArrayMax; ++i)
        {
            if (m_PetArray[i] == null)
            {
                m_PetArray[i] = (new GameObject(string.Format("Pet_{0:000}", i))).AddComponent<Role_3d_base>();
                m_PetArray[i].transform.SetParent(m_PetPool.transform);

                m_PetArray[i].SetDefault(eRole_Kind.eRole_Kind_Pet);
                m_PetArray[i].CreateManPicShow();
            }
        }
    }

    /// <summary>
    /// Player slot 0 is updated every call; the rest of the player range is time-sliced and culled
    /// to the map's show rectangle, while NPCs and pets are culled but never time-sliced.
    /// </summary>
    public void Role_Manager_Update(bool forceUpdate = false)
    {
        if (!initialized)
            return;

        // Deadline for this pass, taken from real time, so it does not depend on timeScale.
        float updateEndTime = Time.realtimeSinceStartup + roleUpdateCostLimit;

        //player
        if (m_RoleArray.Count > 0)
        {
            m_RoleArray[0].Role_3d_Update();
        }

        // A forced update restarts from slot 1 and, because of the check after each update,
        // ignores the deadline, so the whole visible range is processed in one call.
        if (forceUpdate)
        {
            roleUpdateIndex = 1;
        }

        while (roleUpdateIndex < ShowRoleArrayMax)
        {
            // Roles with a ManID of zero or less are treated as empty slots and skipped.
            if (m_RoleArray[roleUpdateIndex].ManID <= 0)
            {
                roleUpdateIndex++;
                continue;
            }
            // A role is skipped when it lies outside [m_Show_Left, m_Show_Right] on x or
            // [m_Show_Top, m_Show_Bottom] on y, so m_Show_Top acts as the lower y bound here.
            if (m_RoleArray[roleUpdateIndex].transform.position.x < MapManager.instance.m_Show_Left)
            {
                roleUpdateIndex++;
                continue;
            }
            if (m_RoleArray[roleUpdateIndex].transform.position.x > MapManager.instance.m_Show_Right)
            {
                roleUpdateIndex++;
                continue;
            }

            if (m_RoleArray[roleUpdateIndex].transform.position.y < MapManager.instance.m_Show_Top)
            {
                roleUpdateIndex++;
                continue;
            }
            if (m_RoleArray[roleUpdateIndex].transform.position.y > MapManager.instance.m_Show_Bottom)
            {
                roleUpdateIndex++;
                continue;
            }

            m_RoleArray[roleUpdateIndex].Role_3d_Update();

            roleUpdateIndex++;

            // The deadline is checked only after a role is actually updated; culled roles are
            // skipped without a check. For example, with a 25 ms budget used up at slot 7, the
            // next call resumes at slot 8.
            if (!forceUpdate && Time.realtimeSinceStartup > updateEndTime)
                break;
        }
        // Once the cursor passes the shown range it wraps back to 1, so the next call starts a
        // fresh cycle.
        if (roleUpdateIndex >= ShowRoleArrayMax)
            roleUpdateIndex = 1;

        //npc
        for (int li = 0; li < cRolNpceArrayMax; ++li)
        {
            // All 30 NPC slots are tested against the same rectangle on every call; the slots are
            // not null-checked, which is why this method waits for initialized.
            if (m_NpcRoleArray[li].transform.position.x < MapManager.instance.m_Show_Left)
            {
                continue;
            }
            if (m_NpcRoleArray[li].transform.position.x > MapManager.instance.m_Show_Right)
            {
                continue;
            }
            if (m_NpcRoleArray[li].transform.position.y < MapManager.instance.m_Show_Top)
            {
                continue;
            }
            if (m_NpcRoleArray[li].transform.position.y > MapManager.instance.m_Show_Bottom)
            {
                continue;
            }

            m_NpcRoleArray[li].Role_3d_Update();
        }

        //pet
        for (int li = 0; li < cRolPetArrayMax; ++li)
        {
            if (m_PetArray[li].transform.position.x < MapManager.instance.m_Show_Left)
            {
                continue;
            }
            if (m_PetArray[li].transform.position.x > MapManager.instance.m_Show_Right)
            {
                continue;
            }
            if (m_PetArray[li].transform.position.y < MapManager.instance.m_Show_Top)
            {
                continue;
            }
            if (m_PetArray[li].transform.position.y > MapManager.instance.m_Show_Bottom)
            {
                continue;
            }

            m_PetArray[li].Role_3d_Update();
        }
    }

    /// <summary>
    /// Every player, NPC and pet advances its movement on each call, with no culling or time
    /// budget, so roles keep walking even while their per-role update is skipped.
    /// </summary>
    public void Role_Manager_Moving_Update()
    {
        if (!initialized)
            return;

        int lilen = m_RoleArray.Count;
        for (int li = 0; li < lilen; ++li)
        {
            m_RoleArray[li].Role_Moving_Update();
        }

        for (int li = 0; li < cRolNpceArrayMax; ++li)
        {
            m_NpcRoleArray[li].Role_Moving_Update();
        }

        //宠物
        for (int li = 0; li < cRolPetArrayMax; ++li)
        {
            m_PetArray[li].Role_Moving_Update();
        }
    }

    /// <summary>
    /// Applies the same local scale to every player and NPC; pets keep their current scale.
    /// </summary>
    public void ResetRoleScal(Vector3 aScale)
    {
        for (int li = 0; li < m_RoleArray.Count; ++li)
        {
            m_RoleArray[li].transform.localScale = aScale;
        }

        for (int li = 0; li < cRolNpceArrayMax; ++li)
        {
            m_NpcRoleArray[li].transform.localScale = aScale;
        }
    }

    /// <summary>
    /// Toggles only the player, NPC and pet pools; the thing pool, the picture-show pool and the
    /// hidden-role parent stay as they are.
    /// </summary>
    public void SetActive(bool value)
    {
        m_RolePool.SetActive(value);
        m_NpcPool.SetActive(value);
        m_PetPool.SetActive(value);
    }

    public static ManPic_Role_Show GetTmpRoleShow()
    {
        return instance.m_TempRoleShow;
    }

    /// <summary>
    /// With bSee true, the role is reparented under the visible pool for its kind; with false, it
    /// goes under m_Role_NoSee. If no parent is found, such as an unmatched kind or an unassigned
    /// m_Role_NoSee, the role is left unchanged.
    /// </summary>
    public static void Role_NoSee_Set(Role_3d_base aRole, bool bSee)
    {
        if (aRole == null)
        {
            return;
        }
        GameObject lParentObj = null;
        string lLayer = string.Empty;
        if (bSee)
        {
            if (aRole.Role_Kind == eRole_Kind.eRole_Kind_Role)
            {
                lParentObj = Role_Manager.instance.m_RolePool;
            }
            else if (aRole.Role_Kind == eRole_Kind.eRole_Kind_Npc)
            {
                lParentObj = Role_Manager.instance.m_NpcPool;
            }
            else if (aRole.Role_Kind == eRole_Kind.eRole_Kind_Pet)
            {
                lParentObj = Role_Manager.instance.m_PetPool;
            }
            lLayer = "Role3d";
        }
        else
        {
            if (Role_Manager.instance.m_Role_NoSee != null)
            {
                lParentObj = Role_Manager.instance.m_Role_NoSee;
            }
            lLayer = "Default";
        }

        if (lParentObj == null)
        {
            return;
        }

        aRole.transform.SetParent(lParentObj.transform);

        // The whole hierarchy is relayered only when the role's own layer differs from the new
        // parent's, which avoids a recursive walk when the layer already matches.
        if (aRole.gameObject.layer != lParentObj.layer)
        {
            LuaHelper.SetLayerRecursively(aRole.transform, lParentObj.layer);
        }
    }

    /// <summary>
    /// Parent used for roles hidden by Role_NoSee_Set; it is assigned outside this class and, while
    /// it is null, hiding does nothing.
    /// </summary>
    public GameObject m_Role_NoSee;

    /// <summary>
    /// Overwrites every pixel with fully transparent black, then Apply uploads the change to the
    /// GPU; Unity requires the texture to be readable for GetPixels32 and SetPixels32.
    /// </summary>
    public static void Texture2DFillZero(Texture2D aTexture)
    {
        Color32 picAllZero = new Color32(0, 0, 0, 0);
        Color32[] lcolors = aTexture.GetPixels32();
        for (int i = 0; i < lcolors.Length; ++i)
        {
            lcolors[i] = picAllZero;
        }
        aTexture.SetPixels32(lcolors);
        aTexture.Apply();
    }

    /// <summary>
    /// Clearing both flags stops the per-frame updates until InitializeObj runs again, and lets
    /// that call through its early returns.
    /// </summary>
    public static void PrepareReload()
    {
        initialized = false;
        initializzing = false;

        if (Role_Manager.instance)
        {
            for (int i = 0; i < instance.m_RoleArray.Count; i++)
            {
                // The Unity object truth test skips slots that are null or whose objects were
                // destroyed before the HUD script reference is dropped.
                if (instance.m_RoleArray[i])
                    instance.m_RoleArray[i].SetRoleHUDLua(null);
            }

            for (int i = 0; i < cRolNpceArrayMax; i++)
            {
                if (instance.m_NpcRoleArray[i])
                    instance.m_NpcRoleArray[i].SetRoleHUDLua(null);
            }

            for (int i = 0; i < cRolPetArrayMax; i++)
            {
                if (instance.m_PetArray[i])
                    instance.m_PetArray[i].SetRoleHUDLua(null);
            }
        }
    }

    public static void ClearUnusedManPic()
    {
        ManPicFileManager.ClearUnusedManPic();
    }

    /// <summary>
    /// Static, so the flag is shared across any instance and survives until PrepareReload clears
    /// it.
    /// </summary>
    public static bool initialized = false;
    public static bool initializzing = false;
}
