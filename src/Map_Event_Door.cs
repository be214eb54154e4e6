/*
 * Places animated exit markers on the map and reports when a position touches one. Initialize
 * loads three kinds of six-frame door sprites and builds a fixed pool of 30 child SpriteRenderers.
 * LoadMapDoor then fills slots from 0 upward with the given map's change points, keeping in
 * m_DoorInfo each slot's point index in Event_Data's ChangePoint_array. UpdateDoor animates the
 * doors inside the show window and wires up any transfer button Lua returns for each, and
 * IsTooNear tests a position against each door's touch box. The Lua side is reached only through
 * LuaAdapter, which InitializeLuaAdapter sets up.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>出口設置</summary>
public class Map_Event_Door : MonoBehaviour
{

    /// <summary> 出口資訊 </summary>
    private struct sDoorInfo
    {
        /// <summary>
        /// Second index into ChangePoint_array for this door's change point; the first index
        /// selects the field.
        /// </summary>
        public int EventIdx;
        public int PicKind;
        public int PicFrame;
        public String NextSceneName;
    }

    /// <summary>
    /// Size of both the renderer pool and the info array, which caps the doors a map can set up.
    /// </summary>
    private const int cAniPicCount = 30;
    private const int cEventDoorKind = 3;   //可以用的Door 圖片種類
    private const int cDoorFrame = 6;
    private const string cAniPicAbName = "door";

    /// <summary> 出口圖塊資源 </summary>
    private SpriteRenderer[] m_AniPic;

    /// <summary> 出口實際數量 </summary>
    private int m_DoorCount = 0;

    private bool initialized = false;

    /// <summary> 每一個出口圖片資訊 </summary>
    private sDoorInfo[] m_DoorInfo;

    /// <summary> (3)出口的種類 , (6)出口動畫幀數 </summary>
    private List<List<Sprite>> m_DoorSprite;

    /// <summary> 出口種類圖片PATH </summary>
    private string[] m_DoorPicPath = new string[cEventDoorKind]
                                    {
                                        "TP-blue{0:000}_{0:00}",
                                        "TP-yallow{0:000}_{0:00}",
                                        "TP-red{0:000}_{0:00}"
                                    };

    private LuaAdapter luaAdapter = new LuaAdapter();

    public int DoorCount { get { return m_DoorCount; } }

    public SpriteRenderer[] AniPic { get { return m_AniPic; } }

    /// <summary>
    /// The door pictures go with the component, on the main thread.
    /// </summary>
    void OnDestroy()
    {
        // Nothing to remove when Initialize never ran.
        if (m_AniPic == null) { return; }
        for (int i = 0; i < cAniPicCount; i++)
        {
            if (m_AniPic[i] != null)
            {
                Destroy(m_AniPic[i]);
            }
        }
    }

    public void Initialize()
    {
        if (initialized == true) { return; }
        // Returning early on a second call keeps the pool from being built twice.
        m_AniPic = new SpriteRenderer[cAniPicCount];
        m_DoorInfo = new sDoorInfo[cAniPicCount];
        m_DoorSprite = new List<List<Sprite>>();

        //--- 讀入 N 個動畫帧圖片 ---
        var _ab = RMSGlobal.GetMapABDir(cAniPicAbName);

        string _FinalPath = string.Empty;
        for (int iKind = 0; iKind < cEventDoorKind; iKind++)   //圖片
        {
            m_DoorSprite.Add(new List<Sprite>());
            for (int iDoorFrame = 1; iDoorFrame <= cDoorFrame; iDoorFrame++) //回合數
            {
                // The same number fills both placeholders, so frame 3 of the first kind is
                // TP-blue003_03.
                _FinalPath = string.Format(m_DoorPicPath[iKind], iDoorFrame);
                // Each frame's callback appends to its kind's list, so frames are stored in
                // callback order, and a failed load leaves that kind with fewer frames.
                CGResource.instance.LoadResImmediately(_FinalPath, _ab, LoadDoorSpriteTexture, iKind);
            }
        }

        //--- 創出 Door 物件 ---
        for (int i = 0; i < cAniPicCount; i++)
        {
            var _Go = new GameObject(string.Format("BaseAniPic_{0:00}", i));
            _Go.layer = gameObject.layer;
            m_AniPic[i] = _Go.AddComponent<SpriteRenderer>();
            m_AniPic[i].transform.SetParent(transform);

            m_DoorInfo[i].EventIdx = 0;
            m_DoorInfo[i].PicKind = 0;
            m_DoorInfo[i].PicFrame = 0;
        }
        initialized = true;
    }

    public void LoadDoorSpriteTexture(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset == null)
        {
            return;
        }

        // args[0] carries the kind index passed with the load request.
        if (args == null || args[0] == null) { return; }

        m_DoorSprite[(int)args[0]].Add(asset as Sprite);
    }

    #region --- Load Map Door From Scene Ijson 切換點
    /// <summary> 載入場切位置 N 個 </summary>
    public void LoadMapDoor(int aMapId)
    {
        // The previous doors lose their sprite and info, and Lua is told to clear its transfer
        // buttons.
        ClearDoor();

        int nPicKind = 0;
        int nPosX = 0, nPosY = 0;
        int nMapHeight = MapManager.instance.NowMap.Height;
        float nPicHeight =200f;
        m_DoorCount = 0;

        //讀取 Mapdata.Map(原 Event_Data.ini) 來加載出口

        //--- 切換點陣列裡面以 iMapId 為主, 
        //--- 取出位置 加入 Door 成為 動畫物件

        for (int i = 0; i <= Event_Data.instance.ChangePoint_array_count; i++)
        {
            // Every change point whose field 0 equals the map id becomes a door; the loop bound
            // includes ChangePoint_array_count itself.
            if (Event_Data.instance.ChangePoint_array[0, i] == aMapId)
            {
                //--- Door Type 
                if (Event_Data.instance.ChangePoint_array[6, i] >= 0 && Event_Data.instance.ChangePoint_array[6, i] < cEventDoorKind)
                {
                    nPicKind = Event_Data.instance.ChangePoint_array[6, i];
                }
                else
                {
                    nPicKind = 0;
                }
                //--- Door Position
                nPosX = Event_Data.instance.ChangePoint_array[1, i] * 32 + 30;
                // Fields 1 and 2 are tile coordinates of 32 pixels, shifted onto the door picture:
                // tile (5, 10) gives pixel (190, 280).
                nPosY = Event_Data.instance.ChangePoint_array[2, i] * 32 - 40;
                // Z follows the same depth rule as map elements, using half of a 200-pixel picture
                // height: with a map height of 1000 and y 280, Z is the base Z × 620 / 1000.
                float _DoorLocalZ = MapManager.cFlt_MaP_Base_Z * ((nMapHeight - nPosY - nPicHeight*0.5f) / nMapHeight);
                Vector3 _DoorPosition = new Vector3(nPosX * MapManager.cMapRatio, -nPosY * MapManager.cMapRatio, _DoorLocalZ);
                m_AniPic[m_DoorCount].transform.SetPositionAndRotation(_DoorPosition, m_AniPic[m_DoorCount].transform.rotation);

                //--- Door Info
                m_DoorInfo[m_DoorCount].EventIdx = i;
                m_DoorInfo[m_DoorCount].PicKind = nPicKind;
                m_DoorInfo[m_DoorCount].PicFrame = 0;

                // Slots fill in order from 0; ClearDoor already reset the previous map's slots
                // using the old count.
                m_DoorCount++;
            }
        }
    }

    void ClearDoor()
    {
        // Only the slots used by the last loaded map are reset.
        for (int i = 0; i < m_DoorCount; ++i)
        {
            m_AniPic[i].sprite = null;
            m_DoorInfo[i].EventIdx = 0;
            m_DoorInfo[i].PicKind = 0;
            m_DoorInfo[i].PicFrame = 0;
        }

        luaAdapter.ClearTransferButton();
    }
    #endregion

    #region - Update
    /// <summary> 場切位置動畫播放 </summary>
    public void UpdateDoor()
    {
        Vector3 _RolePos = Role_Manager.RolePos(0);
        for (int i = 0; i < m_DoorCount; i++)
        {
            // 不在螢幕內不更新
            if (m_AniPic[i].transform.position.x < MapManager.instance.m_Show_Left) { continue; }
            if (m_AniPic[i].transform.position.x > MapManager.instance.m_Show_Right) { continue; }
            if (m_AniPic[i].transform.position.y < MapManager.instance.m_Show_Top) { continue; }
            if (m_AniPic[i].transform.position.y > MapManager.instance.m_Show_Bottom) { continue; }

            // The frame wraps at the number of sprites loaded for the door's kind, normally six.
            m_DoorInfo[i].PicFrame++;
            if (m_DoorInfo[i].PicFrame >= m_DoorSprite[m_DoorInfo[i].PicKind].Count)
            {
                m_DoorInfo[i].PicFrame = 0;
            }
            m_AniPic[i].sprite = m_DoorSprite[m_DoorInfo[i].PicKind][m_DoorInfo[i].PicFrame];

            // 傳送門按鈕事件判斷
            var transferButton = luaAdapter.UpdateTransferButton(i, m_AniPic[i].transform, Event_Data.instance.ChangePoint_array[7, m_DoorInfo[i].EventIdx]);
            // Lua receives the slot, the door transform and field 7 of the change point, and may
            // return a button; null means this door has no button.
            if (transferButton != null) {
                // The scale and the door position are captured on each call for the listeners set
                // below.
                var originalScale = transferButton.transform.localScale;
                var portalPosition = m_AniPic[i].transform.position;
                EventTrigger trigger = transferButton.GetComponent<EventTrigger>();
                foreach (EventTrigger.Entry entry in trigger.triggers)
                {
                    switch (entry.eventID)
                    {
                        case EventTriggerType.PointerDown:
                            // All listeners are removed before one is added, so calling this on
                            // every update leaves one listener per entry.
                            entry.callback.RemoveAllListeners();
                            entry.callback.AddListener((eventData) =>
                            {
                                transferButton.transform.localScale = new Vector3(0.96f, 0.96f, 1);
                            });
                            break;
                        case EventTriggerType.PointerUp:
                            entry.callback.RemoveAllListeners();
                            entry.callback.AddListener((eventData) =>
                            {
                                transferButton.transform.localScale = originalScale;
                            });
                            break;
                        case EventTriggerType.PointerClick:
                            entry.callback.RemoveAllListeners();
                            entry.callback.AddListener((eventData) =>
                            {
                                // A click walks role 0 to a point 0.6 below the door, which lies
                                // inside the touch box that IsTooNear checks.
                                var targetPos = portalPosition;
                                targetPos.y -= 0.6f;
                                Role_Manager.RoleStartMove(0, ref targetPos, true, true);
                            });
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any of the Lua functions may be null; the adapter then skips that call.
    /// </summary>
    public void InitializeLuaAdapter(LuaFunction portalEventCheck, LuaFunction updateTransferButton, LuaFunction clearTransferButton)
    {
        luaAdapter.Initialize(portalEventCheck, updateTransferButton, clearTransferButton);
    }
    #endregion

    /// <summary> 接觸到出口 </summary>
    /// <returns> true , 被傳送至新地圖了應停止後續檢查 </returns>
    public bool IsTooNear(Vector3 aPos)
    {
        //  (調整後) right < SpriteX < left, 且 SpriteY < bottom < up
        for (int i = 0; i < m_DoorCount; i++)
        {
            // The touch box is 0.8 wide around the door's x and runs from 0.45 to 1.1 below its y.
            // nMinX and nMaxX are its low and high x bounds.
            float nMinX = m_AniPic[i].transform.position.x - 0.4f;
            float nMaxX = m_AniPic[i].transform.position.x + 0.4f;
            float nTopY = m_AniPic[i].transform.position.y - 0.45f;
            float nBottomY = m_AniPic[i].transform.position.y -1.1f;
            if (aPos.x >= nMinX)
            {
                if (aPos.x <= nMaxX)
                {
                    if (aPos.y >= nBottomY)
                    {
                        if (aPos.y <= nTopY)
                        {
                            // Field 5 of the door's change point is the event index sent to Lua;
                            // the first door hit wins, and no further door is checked.
                            ushort Idx = (ushort)Event_Data.instance.ChangePoint_array[5, m_DoorInfo[i].EventIdx];
                            luaAdapter.PortalEventCheck(Idx);
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    #region MapEvent管理
    /// <summary>
    /// Wraps the three Lua callbacks so each call does nothing while its function is unset, and
    /// UpdateTransferButton then returns null.
    /// </summary>
    private class LuaAdapter {
        private LuaFunction portalEventCheck;
        private LuaFunction updateTransferButton;
        private LuaFunction clearTransferButton;
        public void Initialize(LuaFunction portalEventCheck, LuaFunction updateTransferButton, LuaFunction clearTransferButton) {
            this.portalEventCheck = portalEventCheck;
            this.updateTransferButton = updateTransferButton;
            this.clearTransferButton = clearTransferButton;
        }

        public void PortalEventCheck(ushort eventIndex) {
            if (portalEventCheck == null) return;
            portalEventCheck.Call(eventIndex);
        }

        public GameObject UpdateTransferButton(int index, Transform transform, int sceneId) {
            if (updateTransferButton == null) return null;
            // Passes the slot index, the door transform and the scene id, and returns the
            // GameObject that Lua gives back.
            return updateTransferButton.Invoke<int, Transform, int,GameObject>(index, transform, sceneId);
        }

        public void ClearTransferButton() {
            if (clearTransferButton == null) return;
            clearTransferButton.Call();
        }
    }
    #endregion
}
