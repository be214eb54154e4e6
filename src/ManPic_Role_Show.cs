/*
 * Draws a character, NPC or pet on a SpriteRenderer by layering frame images from ManPicFile
 * objects held in dress, special-dress, move-tool, NPC and pet-dress slots. Files are requested
 * through ManPicFileManager with an integer index tag, and LoadManPicCallBack uses that tag to
 * store each result in its slot and bump dataUpdateTag. After Initialize, the caller picks a
 * display mode with SetUpdateAction and then calls ManPic_Show_Update every frame, which hands the
 * current tag to that mode. Single-sprite mode composes the layers into one texture, atlas mode
 * caches composed frames in a packed atlas, and multi-renderer mode gives each layer its own child
 * SpriteRenderer. Role-kind instances compose into one static pixel buffer shared by every
 * instance, while other kinds own their buffer.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

/// <summary>
/// Receives a copy of the local position FixManShowPos has just set, at 0.01 unit per pixel.
/// </summary>
public delegate void Man_Role_Show_FixPosCallback(Vector3 aFixPos);
public partial class ManPic_Role_Show : MonoBehaviour
{
    /// <summary>
    /// The three delegates of the active display mode are always replaced together by
    /// SetUpdateAction; updateAction receives dataUpdateTag on each ManPic_Show_Update.
    /// </summary>
    private Action initializeAction;
    private Action<int> updateAction;
    private Action clearAction;

    private ManPicFile[] m_dressPic;  //服裝bin檔內的Index 1 ---- 10 玩家穿的衣服
    private ManPicFile[] m_dress2Pic;  //服裝bin檔內的Index 1 ---- 3 玩家穿的衣服2
    private ManPicFile m_MoveTool;    //移動工具
    private ManPicFile m_NpcShow;     //NPC
    private ManPicFile m_PetShow;     //OPEN PET
    private ManPicFile m_PetDress;     //PET PET
    private eRole_Kind m_Role_Kind = eRole_Kind.eRole_Kind_Role;  //角色種類

    private string m_NpcFileName;   //NPC檔名
    /// <summary>
    /// m_picSize counts pixels and m_RawDataLen counts bytes (4 per RGBA32 pixel); CheckRawSize
    /// only ever raises them.
    /// </summary>
    private int m_RawDataLen, m_picSize;     //原始pic資料資料長度
    private byte[] m_RawData;    //原始pic資料

    /// <summary>
    /// Static, so every role-kind instance composes into this same array.
    /// </summary>
    private static byte[] m_RawData_Player;    //原始玩家pic資料

    /// <summary>
    /// Pixel shifts read by FixManShowPos; they start at the class constants and SetShowNpcId sets
    /// them to 0 in pic-data-only mode.
    /// </summary>
    int m_RawData_Role_Pos_X = C_RawData_Role_Pos_X;
    int m_RawData_Role_Pos_Y = C_RawData_Role_Pos_Y;
    public int m_RawData_Role_Off { get; private set; }  //計算出來的角色相對顯示位置，如果有動作檔，需使用動作檔指定的值來計算。
    /// <summary>
    /// -1 means no Role_3d_base is linked; ClearRoleLink restores it.
    /// </summary>
    int m_Role_Idx = -1;
    private Texture2D m_Role3D = null;  //模擬主人翁人　   底圖//LINUX無法直接使用  bmp 需使用  png 或 jpg
    private SpriteRenderer m_MapRender = null;
    private static int m_BaseRawSize = 256;   //256==> pic 尺寸
    private static int C_RawData_Role_Pos_X = 64;  //角色位置固定調整對應數值，和前結端使用格子大小有關。調整此數字可影響橫座標。//128==> 1024/8
    private static int C_RawData_Role_Pos_Y = -64;   //角色位置固定調整對應數值，和前結端使用格子大小有關。調整此數字可影響縱座標。
    /// <summary>
    /// A nonzero value selects role drawing in the update methods whenever no NPC id is set.
    /// </summary>
    private int m_ManID = 0; //人ID，id 決定後 此物件才成立。
    public int m_ShowNpcId { get; private set; }  //要顯示的npcID
    public bool m_bPicDataOnly { get; private set; } //是否僅使用pic資料，完全按照檔案中給的數值進行定位。
    public bool m_bShow_SetAct;     //是否立即顯示SetAct的相關變化  合併時用來強迫顯示圖檔

    private static Material defaultMaterial;
    private SpriteRendererSets spriteRendererSets;

    public SpriteRenderer MapRender
    {
        get { return m_MapRender; }
    }

    public int m_ShowPetId { get; private set; }  //要顯示的pet ID
    public int m_ShowPetDressId { get; private set; }  //要顯示的pet裝飾ID

    public int GetRoleIdx()
    {
        return m_Role_Idx;
    }

    private Role_3d_base m_Role_3d_base;
    public Role_3d_base GetRole_3d_base()
    {
        return m_Role_3d_base;
    }

    /// <summary>
    /// Runs only once per instance; later calls return at once, so the kind passed first stays
    /// fixed and only SetNewRoleAndCallBack or ClearRoleLink change the callback afterwards.
    /// </summary>
    public void Initialize(eRole_Kind aKind, Man_Role_Show_FixPosCallback acallback)
    {
        if (initialized)
        {
            return;
        }
        m_Role_Kind = aKind;
        // Sized Max + 1, so slot numbers 0 through Max passed to SetManPicDataFile index the
        // arrays directly.
        m_dressPic = new ManPicFile[(int)eManPicFile.mpf_dress_Max + 1];  //分別為dress的Idx 1~10，共10件
        m_dress2Pic = new ManPicFile[(int)eManPicFile.mpf_dress_sp_Max + 1];//分別為dress_sp，的Idx 1~3，共3件

        // 256 * 256 = 65536 pixels, so each buffer starts at 65536 * 4 = 262144 bytes.
        m_picSize = m_BaseRawSize * m_BaseRawSize;
        if (m_Role3D == null)
        {
            m_Role3D = new Texture2D(m_BaseRawSize, m_BaseRawSize, TextureFormat.RGBA32, false);
            // A texture under a parent takes the parent's name, which also feeds the sprite names
            // built later.
            if (transform.parent == null)
            {
                m_Role3D.name = name + this.ToString();
            }
            else
            {
                m_Role3D.name = transform.parent.name;
            }
        }
        if (m_MapRender == null)
        {
            m_MapRender = gameObject.AddComponent<SpriteRenderer>();
        }

        if (m_Role_Kind == eRole_Kind.eRole_Kind_Role)
        {
            // Only the first role instance allocates the shared buffer; since ClearRawData wipes
            // it at the start of every draw, composed pixels last only until any instance draws
            // again.
            if (m_RawData_Player == null)
            {
                m_RawData_Player = new byte[m_picSize * 4];	//pic資料
            }
            m_RawDataLen = m_picSize * 4;
        }
        else
        {
            m_RawDataLen = m_picSize * 4;
            m_RawData = new byte[m_RawDataLen];	//pic資料
        }

        m_MapRender.drawMode = SpriteDrawMode.Simple;
        // (-64) * 256 * 4 + 256 = -65280, the same byte offset GetRawOff returns for the class
        // constants 64 and -64.
        m_RawData_Role_Off = (-64) * m_BaseRawSize * 4 + 256;
        m_fixPosCallBack = acallback;
        // Captured from the first renderer initialized; LoadManPicCallBack switches back to it
        // when the additive shader is not needed.
        if (defaultMaterial == null)
            defaultMaterial = m_MapRender.sharedMaterial;
        initialized = true;
    }

    Man_Role_Show_FixPosCallback m_fixPosCallBack;
    /// <summary>
    /// Tells the previously linked role to drop its link before switching, then copies the new
    /// role's current act and direction so the next frame draws its pose.
    /// </summary>
    public void SetNewRoleAndCallBack(Role_3d_base aRole, int aRoleIdx, Man_Role_Show_FixPosCallback acallback)
    {
        if (m_Role_3d_base != null)
        {
            m_Role_3d_base.ClearManPicShow();
        }
        m_fixPosCallBack = acallback;
        m_Role_3d_base = aRole;
        m_Role_Idx = aRoleIdx;
        Role3dSetAct(m_Role_3d_base.NowAct);
        Red3dSetDir(m_Role_3d_base.NowDir);
    }

    /// <summary>
    /// Drops the callback and role link and returns the action to resting; the loaded picture files
    /// stay in place.
    /// </summary>
    public void ClearRoleLink()
    {
        m_fixPosCallBack = null;
        m_Role_3d_base = null;
        m_Role_Idx = -1;
        Role3dSetAct(eNpc_Action.Action_Rest);
    }

    private void OnDestroy()
    {
        CleanManPic();
        m_RawData = null;
    }
    /// <summary>
    /// Only nulls the slot references; it then lets the active mode release its renderers and bumps
    /// the update tag so atlas and offset caches rebuild on the next update.
    /// </summary>
    public void CleanManPic()
    {
        int count = 0;
        if (m_dressPic != null)
        {
            count = m_dressPic.Length;
            for (int i = 0; i < count; i++)
            {
                m_dressPic[i] = null;
            }
        }
        if (m_dress2Pic != null)
        {
            count = m_dress2Pic.Length;
            for (int i = 0; i < count; i++)
            {
                m_dress2Pic[i] = null;
            }
        }

        if (m_MoveTool != null)
        {
            m_MoveTool = null;
        }
        if (m_NpcShow != null)
        {
            m_NpcShow = null;
        }
        if (m_PetShow != null)
        {
            m_PetShow = null;
        }
        if (m_PetDress != null)
        {
            m_PetDress = null;
        }

        if (clearAction != null)
        {
            clearAction.Invoke();
        }
        UpdateDataTag();
    }

    /// <summary>
    /// World position of this object, not the local position FixManShowPos writes.
    /// </summary>
    public Vector3 GetFixPos()
    {
        return transform.position;
    }

    /// <summary>
    /// Returns 0 when no texture exists, including after the multi-renderer mode destroys it,
    /// because Unity's null test treats destroyed objects as null.
    /// </summary>
    public int GetManPicHeight()
    {
        if (m_Role3D == null)
        {
            return 0;
        }
        else
        {
            return m_Role3D.height;
        }
    }

    public int GetManPicWidth()
    {
        if (m_Role3D == null)
        {
            return 0;
        }
        else
        {
            return m_Role3D.width;
        }
    }


    /// <summary>
    /// Size of the current act and direction frame of the NPC file, 0 when none is loaded.
    /// </summary>
    public int GetNpcShowPicWidth()
    {
        if (m_NpcShow == null)
        {
            return 0;
        }
        return m_NpcShow.GetShowPicWidth((int)m_NowAct, (int)m_Dir);
    }

    public int GetNpcShowPicHeight()
    {
        if (m_NpcShow == null)
        {
            return 0;
        }
        return m_NpcShow.GetShowPicHeight((int)m_NowAct, (int)m_Dir);
    }



    /// <summary>
    /// A repeated id returns before the flag is read, so changing only bPicDataOnly for the same
    /// id has no effect.
    /// </summary>
    public void SetShowNpcId(int aid, bool bPicDataOnly = false)
    {
        if (aid == m_ShowNpcId)
        {
            return;
        }

        // Pic-data-only mode drops the fixed shifts so placement comes from the file's own offsets
        // alone.
        m_bPicDataOnly = bPicDataOnly;
        if (m_bPicDataOnly)
        {
            m_RawData_Role_Pos_X = 0;
            m_RawData_Role_Pos_Y = 0;
        }
        else
        {
            m_RawData_Role_Pos_X = C_RawData_Role_Pos_X;
            m_RawData_Role_Pos_Y = C_RawData_Role_Pos_Y;
        }
        m_ShowNpcId = aid;
    }




    public int ManID
    {
        get
        {
            return m_ManID;
        }
        set
        {
            m_ManID = value;
        }
    }
    /// <summary>
    /// Clears the own buffer up to the length in use and the whole shared player buffer, whatever
    /// the kind of this instance.
    /// </summary>
    private void ClearRawData()
    {
        if (m_RawData != null)
        {
            Array.Clear(m_RawData, 0, m_RawDataLen);
        }
        if (m_RawData_Player != null)
        {
            Array.Clear(m_RawData_Player, 0, m_RawData_Player.Length);
        }
    }

    /// <summary>
    /// Byte offset into the raw buffer where the role frame is drawn; FixManShowPos overwrites it
    /// for NPC and pet kinds.
    /// </summary>
    public void Set_RawData_Role_Off(int aValue)
    {
        m_RawData_Role_Off = aValue;
    }

    /// <summary>
    /// Base byte offset for the move tool, added to m_RawData_movetool_Off when drawing and decoded
    /// into a position by UpdateRoleOffset.
    /// </summary>
    public void Set_MoveTool_Pos_Bas(int aValue)
    {
        m_MoveTool_Pos_Bas = aValue;
    }

    public void Set_RawData_Role_Pos_Y(int aValue)
    {
        m_RawData_Role_Pos_Y = aValue;
    }

    /// <summary>
    /// Rows always use the base stride of 256 * 4 = 1024 bytes regardless of the current texture
    /// width; GetRawOff(64, -64) = -65536 + 256 = -65280.
    /// </summary>
    int GetRawOff(int x, int y)
    {
        return y * m_BaseRawSize * 4 + x * 4;
    }

    /// <summary>
    /// Encodes the target slot into the load index (dress as-is, special dress +100, move tool
    /// +200, NPC 300, pet image 400) so LoadManPicCallBack can route the loaded file back;
    /// out-of-range dress indexes are ignored.
    /// </summary>
    public void SetManPicDataFile(int kind, int idx, string adata)
    {
        switch (kind)
        {
            case (int)eManPicFile.mpf_dress:
                if (idx < 0 || idx >= m_dressPic.Length)
                {
                    return;
                }
                LoadManPicCheck(idx, adata, ref m_dressPic[idx]);
                break;
            case (int)eManPicFile.mpf_dress_sp:
                if (idx < 0 || idx >= m_dress2Pic.Length)
                {
                    return;
                }
                LoadManPicCheck(idx + 100, adata, ref m_dress2Pic[idx]);
                break;
            case (int)eManPicFile.mpf_MoveTool:
                LoadManPicCheck(idx + 200, adata, ref m_MoveTool);
                break;
            case (int)eManPicFile.mpf_Npc:
                LoadManPicCheck(300, adata, ref m_NpcShow);
                break;
            case (int)eManPicFile.mpf_pet_img:
                LoadManPicCheck(400, adata, ref m_PetDress);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Keeps a slot whose file already has this name and is loaded. Otherwise it releases the old
    /// name through UnUseManPic, nulls the slot by reference, and requests the new file, which
    /// arrives through LoadManPicCallBack. An empty name leaves the slot null and bumps the update
    /// tag so displays redraw without it.
    /// </summary>
    void LoadManPicCheck(int aidx, string afilename, ref ManPicFile aManPicfile)
    {
        if (aManPicfile != null)
        {
            if ((aManPicfile.m_FileName == afilename) && (aManPicfile.m_bLoad))
            {
                return;
            }
            else
            {
                if (!String.IsNullOrEmpty(aManPicfile.m_FileName))
                {
                    ManPicFileManager.UnUseManPic(aManPicfile.m_FileName);
                }
                aManPicfile = null;
            }
            if (!String.IsNullOrEmpty(afilename))
            {
                ManPicFileManager.LoadManPic(afilename, LoadManPicCallBack, aidx);
                return;
            }
        }

       
        if (!String.IsNullOrEmpty(afilename))
        {
            ManPicFileManager.LoadManPic(afilename, LoadManPicCallBack, aidx);
        }
		else
		{
			aManPicfile = null;
			UpdateDataTag();
		}
    }


    /// <summary>
    /// Decodes the index tag by ranges, e.g. 102 is special dress slot 2 and 300 is the NPC slot. A
    /// null NPC file returns before the material or tag change; every other result ends by bumping
    /// the update tag.
    /// </summary>
    void LoadManPicCallBack(string aname, ManPicFile afile, object[] args)
    {
        if (args == null)
        {
            return;
        }

        if (args[0] == null)
        {
            return;
        }
        if ((int)args[0] < 100)
        {
            m_dressPic[(int)args[0]] = afile;
        }
        else if ((int)args[0] < 200)
        {
            m_dress2Pic[(int)args[0] - 100] = afile;
        }
        else if ((int)args[0] < 300)
        {
            m_MoveTool = afile;
            // The move tool path only recomputes its frame-0 offset; the texture is not resized
            // for it.
            CheckRawSize(m_MoveTool, true);
        }
        else if ((int)args[0] < 400)
        {
            m_NpcShow = afile;
            if (m_NpcShow == null)
                return;
            // Clearing the sprite makes single-sprite mode create a new one sized to the texture
            // CheckRawSize may have just resized.
            m_MapRender.sprite = null;
            CheckRawSize(m_NpcShow, false);
            FixManShowPos();
        }
        else if ((int)args[0] < 500)
        {
            m_PetDress = afile;
        }
        // When the NPC's current frame reports draw flag 2, the renderer switches to
        // Map_Element.ShaderBaseAdd; any other case restores the captured default material.
        bool needShader = (m_NpcShow != null && m_NpcShow.GetShowDrawFlag((int)m_NowAct, (int)m_Dir) == 2);
        m_MapRender.sharedMaterial = needShader ? Map_Element.ShaderBaseAdd : defaultMaterial;
		
		UpdateDataTag();
    }

    /// <summary>
    /// For the move tool (bMoveTool true), this stores the byte offset of frame 0's show position. It
    /// does so only for sitting or resting. For other files it fits the texture to the current
    /// frame: the texture grows when the frame is larger than 256, and drops back to 256 otherwise.
    /// </summary>
    void CheckRawSize(ManPicFile aMpf, bool bMoveTool)
    {
        if (aMpf != null)
        {
            if (bMoveTool)
            {
                if (m_NowAct == eNpc_Action.Action_SIT)
                {
                    // Example: show position (10, -20) gives a = -10 and b = 20, so the offset is
                    // -20 * 1024 - 40 = -20520 bytes.
                    int a = -aMpf.GetShowPosX(0, (int)m_Dir);
                    int b = -aMpf.GetShowPosY(0, (int)m_Dir);
                    m_RawData_movetool_Off = (-b * m_BaseRawSize * 4) + a * 4;

                }
                else if (m_NowAct == eNpc_Action.Action_Rest)
                {
                    int a = -aMpf.GetShowPosX(0, (int)m_Dir);
                    int b = -aMpf.GetShowPosY(0, (int)m_Dir);
                    m_RawData_movetool_Off = (-b * m_BaseRawSize * 4) + a * 4;

                }
            }
            else
            {

                if (m_Role3D)
                {
                    int picWidth = aMpf.GetShowPicWidth((int)m_NowAct, (int)m_Dir);
                    int picHeight = aMpf.GetShowPicHeight((int)m_NowAct, (int)m_Dir);
                    // Example: a 300x300 frame resizes the texture to 300x300, and 90000 pixels
                    // exceed 65536, so the buffer grows to 360000 bytes; a 300x200 frame resizes
                    // the texture but 60000 pixels need no new buffer.
                    if (picWidth > m_BaseRawSize || picHeight > m_BaseRawSize)
                    {
                        m_Role3D.Resize(picWidth, picHeight);
                        if (m_picSize < picWidth * picHeight)
                        {
                            m_picSize = picWidth * picHeight;
                            if (m_RawDataLen < m_picSize * 4)
                            {
                                m_RawDataLen = m_picSize * 4;
                                Array.Resize<byte>(ref m_RawData, m_RawDataLen);
                                // A role kind draws into the shared player buffer, which grows with it.
                                if (m_Role_Kind == eRole_Kind.eRole_Kind_Role && m_RawData_Player.Length < m_RawDataLen)
                                    Array.Resize<byte>(ref m_RawData_Player, m_RawDataLen);
                            }
                        }
                    }
                    else
                    {
                        if (m_Role3D.height != m_BaseRawSize || m_Role3D.width != m_BaseRawSize)
                        {
                            m_Role3D.Resize(m_BaseRawSize, m_BaseRawSize);
                        }
                    }
                }



            }
        }

        // Runs on every call, even with a null file, leaving the texture fully transparent until
        // the next draw.
        if (m_Role3D)
        {
            Color32 t = new Color32(0, 0, 0, 0);
            Color32[] cs = m_Role3D.GetPixels32();
            for (int i = 0; i < cs.Length; i++)
            {
                cs[i] = t;
            }
            m_Role3D.SetPixels32(cs);
            m_Role3D.Apply();
        }

    }

    /// <summary>
    /// A repeated action is ignored unless m_bShow_SetAct is set.
    /// </summary>
    public void Role3dSetAct(eNpc_Action aNewAct)
    {
        if ((m_NowAct == aNewAct) && (!m_bShow_SetAct))
        {
            return;
        }
        m_NowAct = aNewAct;
    }

    public void Red3dSetDir(eDirection aNewDir)
    {
        if (m_Dir == aNewDir)
        {
            return;
        }
        m_Dir = aNewDir;
    }

    /// <summary>
    /// Current action and direction pick the frame in every draw and sprite lookup; their int
    /// values index the atlas arrays.
    /// </summary>
    public eNpc_Action m_NowAct = eNpc_Action.Action_Rest;
    public eDirection m_Dir;
    /// <summary>
    /// Action used for the dress layers while a move tool is present, so the body pose can differ
    /// from the move tool's own action.
    /// </summary>
    eNpc_Action m_MoveToolAct = eNpc_Action.Action_Rest;
    public void SetMoveToolAct(eNpc_Action aNewAct)
    {
        m_MoveToolAct = aNewAct;
    }

    /// <summary>
    /// When set, the move tool is layered over the role for the directions tested in
    /// MainPic_Role_Draw and the multi-renderer update.
    /// </summary>
    bool m_bDrawMoveToolFirst = false;
    public void SetbDrawMoveToolFirst(bool aValue)
    {
        m_bDrawMoveToolFirst = aValue;
    }

    /// <summary>
    /// Shared frame index advanced by NextFrameIdx; the atlas arrays hold 8 frames, so it must stay
    /// in 0..7 for atlas mode.
    /// </summary>
    int m_PlayIdx = 0;
    /// <summary>
    /// Frame-0 move tool offset computed by CheckRawSize for sitting or resting.
    /// </summary>
    int m_RawData_movetool_Off = 0;
    int m_MoveTool_Pos_Bas = 0;

    private bool initialized = false;

    /// <summary>
    /// Does nothing before Initialize; otherwise runs the active mode with the current tag.
    /// </summary>
    public void ManPic_Show_Update()
    {
        if (!initialized)
        {
            return;
        }

        if (updateAction != null)
        {
            updateAction(dataUpdateTag);
        }
    }

    /// <summary>
    /// Clears the previous mode first, so its renderers or atlas are released before the new mode's
    /// initializer runs; the tag bump makes the new mode rebuild its caches.
    /// </summary>
    public void SetUpdateAction(Action initializeAction, Action<int> updateAction, Action clearAction)
    {
        if (this.clearAction != null)
        {
            this.clearAction();
        }

        this.clearAction = clearAction;

        this.updateAction = updateAction;
        this.initializeAction = initializeAction;
        UpdateDataTag();
        if (this.initializeAction != null)
        {
            this.initializeAction();
        }
    }

    /// <summary>
    /// Dropping the sprite makes the first update create one from the composed texture.
    /// </summary>
    public void ManPic_Show_Mode_SingleSprite_Initialize()
    {
        MapRender.sprite = null;
    }

    /// <summary>
    /// Advances the shared frame, draws all layers into m_Role3D, and reuses one sprite over that
    /// texture, since the texture pixels change in place. Without an NPC id or ManID nothing is
    /// drawn.
    /// </summary>
    public void ManPic_Show_Mode_SingleSprite_Update(int updateTag)
    {
        bool bNeedUpdate = false;

        int tRawData_Role_Off = m_RawData_Role_Off;
        int tRawData_movetool_Off = m_MoveTool_Pos_Bas;
        if (bShowNpc)
        {
            if (m_NpcShow != null)
            {
                m_NpcShow.NextFrameIdx((int)m_NowAct, (int)m_Dir, ref m_PlayIdx);
                MainPic_Npc_Draw(m_Role3D, (int)m_NowAct, (int)m_Dir, m_PlayIdx, tRawData_Role_Off);
                bNeedUpdate = true;
            }
        }
        else if (ManID != 0)
        {
            Get_Next_Frame();
            bNeedUpdate = MainPic_Role_Draw(m_Role3D, (int)m_NowAct, (int)m_Dir, m_PlayIdx, tRawData_Role_Off, tRawData_movetool_Off, true, true);
        }
        else
        {
            return;
        }

        if (bNeedUpdate)
        {
            if (MapRender.sprite == null)
            {
                // Pivot (0, 1) is the top-left corner, and 100 pixels per unit matches the 0.01
                // scaling used for positions.
                MapRender.sprite = Sprite.Create(m_Role3D, new Rect(0, 0, m_Role3D.width, m_Role3D.height), new Vector2(0, 1), 100, 0, SpriteMeshType.FullRect);
            }
            MapRender.sprite.name = m_Role3D.name + "_" + m_Dir + "_" + m_PlayIdx;
            MapRender.sprite = MapRender.sprite;//讓 SpriteRenderer 刷新圖檔
        }
    }

    /// <summary>
    /// Advances the frame, lets CreateSprite add it to the atlas if its cached copy is stale, then
    /// shows the cached sprite for the current act, direction and frame.
    /// </summary>
    public void ManPic_Show_Mode_Atlas_Update(int updateTag)
    {
        int tRawData_Role_Off = m_RawData_Role_Off;
        int tRawData_movetool_Off = m_MoveTool_Pos_Bas;
        if (bShowNpc)
        {
            if (m_NpcShow != null)
            {
                m_NpcShow.NextFrameIdx((int)m_NowAct, (int)m_Dir, ref m_PlayIdx);
                CreateSprite(updateTag);
            }
        }
        else if (ManID != 0)
        {
            Get_Next_Frame();
            CreateSprite(updateTag);
        }
        else
        {
            return;
        }

        MapRender.sprite = roleAtlas.Sprites[(int)m_NowAct, (int)m_Dir, m_PlayIdx];
    }

    /// <summary>
    /// Shrinks the atlas texture; ResetTexture restores its size when the mode is used again.
    /// </summary>
    public void ManPic_Show_Mode_Atlas_Clear()
    {
        roleAtlas.SetAsUnused();
    }
    /// <summary>
    /// Side length of each atlas texture; ResetTexture resizes an atlas whose width differs.
    /// </summary>
    public static int RoleAtlasSize = 512;

    [Serializable]
    public partial class DynamicAtlasInfo
    {
        public int UpdateTag;
        public Texture2D AtlasTexture;
        /// <summary>
        /// Indexed [act, dir, frame] with room for 8 frames per act and direction.
        /// </summary>
        public Sprite[,,] Sprites = new Sprite[(int)eNpc_Action.Action_Max, (int)eDirection.Dir_Max, 8];
        public int[,,] SpriteUpdateTag = new int[(int)eNpc_Action.Action_Max, (int)eDirection.Dir_Max, 8];
        public List<Rect> BlankRect = new List<Rect>();
        public byte[] colorData = new byte[0];
        /// <summary>
        /// Empties the atlas: one free rectangle covering the whole texture and every pixel set to
        /// the default transparent Color. Sprites already made are not destroyed here; AddSprite
        /// destroys a slot's sprite when it replaces it.
        /// </summary>
        public void ResetTexture(int updateTag)
        {
            if (AtlasTexture == null)
            {
                AtlasTexture = new Texture2D(RoleAtlasSize, RoleAtlasSize, TextureFormat.RGBA32, false);
            }
            AtlasTexture.name = "RoleAtlasTexture";
            // Restores full size after SetAsUnused shrank the texture to 2x2.
            if (AtlasTexture.width != RoleAtlasSize)
            {
                AtlasTexture.Resize(RoleAtlasSize, RoleAtlasSize);
            }
            BlankRect.Clear();
            BlankRect.Add(new Rect(0, 0, RoleAtlasSize, RoleAtlasSize));
            // Static, so all atlases share this one array of default, fully transparent colors.
            if (cacheClearColors.Length != RoleAtlasSize * RoleAtlasSize)
            {
                Array.Resize(ref cacheClearColors, RoleAtlasSize * RoleAtlasSize);
            }
            AtlasTexture.SetPixels(cacheClearColors);

            UpdateTag = updateTag;
        }
        static Color[] cacheClearColors = new Color[RoleAtlasSize * RoleAtlasSize];

        /// <summary>
        /// A frame needs redrawing when its own tag is stale; a stale atlas tag or missing texture
        /// also clears the whole atlas, which makes every frame stale.
        /// </summary>
        public bool CheckNeedUpdate(int updateTag, int act, int dir, int frame)
        {
            bool needUpdate = false;
            if (SpriteUpdateTag[act, dir, frame] != updateTag)
            {
                needUpdate = true;
            }
            if (UpdateTag != updateTag || AtlasTexture == null)
            {
                ResetTexture(updateTag);
                needUpdate = true;
            }
            return needUpdate;
        }

        /// <summary>
        /// Copies the non-transparent part of the frame into a free atlas rectangle. It returns
        /// false and leaves the atlas unchanged when no free rectangle is large enough.
        /// </summary>
        public bool AddSprite(Texture2D spriteTexture, int updateTag, int act, int dir, int frame)
        {
            Rect requireRect;
            Vector2 pivot;
            Rect texRect;
            GetNontransparentRect(spriteTexture, out texRect, out pivot);
            requireRect = texRect;
            if (!GetRect(ref BlankRect, ref requireRect))
            {
                return false;
            }

            for (int i = 0; i < texRect.width; i++)
            {
                for (int j = 0; j < texRect.height; j++)
                {
                    AtlasTexture.SetPixel((int)requireRect.x + i, (int)requireRect.y + j, spriteTexture.GetPixel((int)texRect.x + i, (int)texRect.y + j));
                }
            }
            AtlasTexture.Apply(false);
            // Replacing a slot destroys its previous sprite so repeated rebuilds do not leave
            // sprites behind.
            if (Sprites[act, dir, frame] != null)
            {
                UnityEngine.Object.Destroy(Sprites[act, dir, frame]);
            }
            Sprites[act, dir, frame] = Sprite.Create(AtlasTexture, requireRect, pivot, 100, 0, SpriteMeshType.FullRect);
            Sprites[act, dir, frame].name = AtlasTexture.name + "_" + act + "_" + dir + "_" + frame;
            SpriteUpdateTag[act, dir, frame] = updateTag;
            return true;
        }

        /// <summary>
        /// No texture means nothing to release; otherwise it shrinks to 2x2 and keeps the object
        /// for reuse.
        /// </summary>
        public void SetAsUnused()
        {
            if (AtlasTexture == null)
            {
                return;
            }
            if (AtlasTexture.width > 2)
            {
                AtlasTexture.Resize(2, 2);
            }
        }

        /// <summary>
        /// First-fit guillotine packing: the first free rectangle that holds the request is
        /// removed, the request is placed at its corner, and the leftover space is split in two.
        /// Example: free 512x512, request 100x50. Split A gives 412x50 to the right and 512x462
        /// below; split B gives 412x512 to the right and 100x462 below.
        /// </summary>
        bool GetRect(ref List<Rect> rects, ref Rect require)
        {
            for (int i = 0; i < rects.Count; i++)
            {
                Rect blank = rects[i];
                if (blank.width >= require.width && blank.height >= require.height)
                {
                    rects.RemoveAt(i);
                    require.x = blank.x;
                    require.y = blank.y;
                    Rect remain1 = new Rect(blank.x + require.width, blank.y,
                        blank.width - require.width, require.height);

                    Rect remain2 = new Rect(blank.x, blank.y + require.height,
                        blank.width, blank.height - require.height);

                    Rect remain3 = new Rect(blank.x + require.width, blank.y,
                        blank.width - require.width, blank.height);

                    Rect remain4 = new Rect(blank.x, blank.y + require.height,
                        require.width, blank.height - require.height);

                    // Keeps the split whose pieces have the smaller sum of widths and heights; in
                    // the example A sums 1436 and B 1486, so A is kept. Zero-area pieces are
                    // dropped.
                    if (remain1.width + remain1.height + remain2.width + remain2.height >
                        remain3.width + remain3.height + remain4.width + remain4.height)
                    {
                        remain1 = remain3;
                        remain2 = remain4;
                    }
                    if (remain1.width > 0 && remain1.height > 0)
                        rects.Add(remain1);
                    if (remain2.width > 0 && remain2.height > 0)
                        rects.Add(remain2);

                    return true;
                }
            }
            return false;
        }
    }
    private DynamicAtlasInfo roleAtlas = new DynamicAtlasInfo();

    /// <summary>
    /// Multi-renderer layout: one child SpriteRenderer per layer under the main renderer, separated
    /// by tiny z steps.
    /// </summary>
    public class SpriteRendererSets
    {
        public SpriteRendererSets(SpriteRenderer mainRenderer)
        {
            // The SortingGroup makes the children sort as one unit against other objects.
            if (!mainRenderer.gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>())
            {
                mainRenderer.gameObject.AddComponent<UnityEngine.Rendering.SortingGroup>();
            }

            // The main renderer is hidden so only the children draw.
            mainRenderer.enabled = false;
            r_dressPic = new SpriteRenderer[(int)eManPicFile.mpf_dress_Max + 1];
            r_dress2Pic = new SpriteRenderer[(int)eManPicFile.mpf_dress_sp_Max + 1];
            // Each dress child sits one layerStep further toward negative z than the one before,
            // starting at 2 * layerStep; the move tool starts at +layerStep and the pet layers at
            // -layerStep.
            float layer = layerStep;
            for (int i = 0; i < r_dressPic.Length; i++)
            {
                r_dressPic[i] = new GameObject("r_dressPic_" + i).AddComponent<SpriteRenderer>();
                r_dressPic[i].transform.SetParent(mainRenderer.transform, false);
                layer += layerStep;
                r_dressPic[i].transform.localPosition = Vector3.back * layer;
            }
            for (int i = 0; i < r_dress2Pic.Length; i++)
            {
                r_dress2Pic[i] = new GameObject("r_dressPic2_" + i).AddComponent<SpriteRenderer>();
                r_dress2Pic[i].transform.SetParent(mainRenderer.transform, false);
                layer += layerStep;
                r_dress2Pic[i].transform.localPosition = Vector3.back * layer;
            }
            r_MoveTool = new GameObject("r_MoveTool").AddComponent<SpriteRenderer>();
            r_MoveTool.transform.SetParent(mainRenderer.transform, false);
            r_MoveTool.transform.localPosition = Vector3.forward * layerStep;
            r_NpcShow = new GameObject("r_NpcShow").AddComponent<SpriteRenderer>();
            r_NpcShow.transform.SetParent(mainRenderer.transform, false);
            r_PetShow = new GameObject("r_PetShow").AddComponent<SpriteRenderer>();
            r_PetShow.transform.SetParent(mainRenderer.transform, false);
            r_PetShow.transform.localPosition = Vector3.back * layerStep;
            r_PetDress = new GameObject("r_PetDress").AddComponent<SpriteRenderer>();
            r_PetDress.transform.SetParent(mainRenderer.transform, false);
            r_PetDress.transform.localPosition = Vector3.back * layerStep;
        }

        public SpriteRenderer[] r_dressPic;
        public SpriteRenderer[] r_dress2Pic;
        public SpriteRenderer r_MoveTool;
        public SpriteRenderer r_NpcShow;
        public SpriteRenderer r_PetShow;
        public SpriteRenderer r_PetDress;

        const float layerStep = 0.00001f;
        private int roleOffsetTag = -1;
        /// <summary>
        /// Runs once per update tag. The byte offset becomes a pixel position: -65280 / 4 = -16320,
        /// y = -16320 / 256 = -63 by integer division, x = -16320 % 256 = -192, which wraps to 64,
        /// giving (0.64, -0.63) in units.
        /// </summary>
        public void UpdateRoleOffset(int updateTag, int roleOffset, int moveToolPosBas, int movetoolOff_X = 0, int movetoolOff_Y = 0)
        {
            if (roleOffsetTag == updateTag)
                return;
            roleOffsetTag = updateTag;
            int roff = roleOffset / 4;
            float y = roff / 256;
            float x = roff % 256;
            if (x < 0)
            {
                x += 256;
            }
            y *= 0.01f;
            x *= 0.01f;

            roff = moveToolPosBas / 4;
            float ym = roff / 256;
            float xm = roff % 256;
            if (xm < 0)
            {
                xm += 256;
            }
            // The move tool decodes its own base offset the same way, then subtracts its frame-0
            // show position and adds a fixed vertical constant.
            xm += -movetoolOff_X;
            ym += 192 - movetoolOff_Y;
            xm *= 0.01f;
            ym *= 0.01f;
            r_MoveTool.transform.localPosition = new Vector3(xm, ym, r_MoveTool.transform.localPosition.z);
            for (int i = 0; i < r_dressPic.Length; i++)
            {
                r_dressPic[i].transform.localPosition = new Vector3(x, y, r_dressPic[i].transform.localPosition.z);
            }
            for (int i = 0; i < r_dress2Pic.Length; i++)
            {
                r_dress2Pic[i].transform.localPosition = new Vector3(x, y, r_dress2Pic[i].transform.localPosition.z);
            }
            r_NpcShow.transform.localPosition = new Vector3(x, y, r_NpcShow.transform.localPosition.z);
            r_PetShow.transform.localPosition = new Vector3(x, y, r_PetShow.transform.localPosition.z);
            r_PetDress.transform.localPosition = new Vector3(x, y, r_PetDress.transform.localPosition.z);
        }

        /// <summary>
        /// Above puts the move tool last among siblings at a fixed negative z; otherwise first
        /// among siblings at +layerStep.
        /// </summary>
        public void SetMoveToolLayer(bool above)
        {
            float z;
            if (above)
            {
                r_MoveTool.transform.SetAsLastSibling();
                z = -0.00017f;
            }
            else
            {
                r_MoveTool.transform.SetAsFirstSibling();
                z = layerStep;
            }
            r_MoveTool.transform.localPosition = new Vector3(r_MoveTool.transform.localPosition.x, r_MoveTool.transform.localPosition.y, z);
        }

        /// <summary>
        /// Every layer shares the main renderer's material, so the additive shader choice in
        /// LoadManPicCallBack reaches the children.
        /// </summary>
        public void SetMaterial(Material material)
        {
            //materials
            for (int i = 0; i < r_dressPic.Length; i++)
            {
                r_dressPic[i].sharedMaterial = material;
            }
            for (int i = 0; i < r_dress2Pic.Length; i++)
            {
                r_dress2Pic[i].sharedMaterial = material;
            }
            r_MoveTool.sharedMaterial = material;
            r_NpcShow.sharedMaterial = material;
            r_PetShow.sharedMaterial = material;
            r_PetDress.sharedMaterial = material;
        }

        /// <summary>
        /// Only clears sprites; the child objects stay for the next initialization.
        /// </summary>
        public void Release()
        {
            for (int i = 0; i < r_dressPic.Length; i++)
            {
                r_dressPic[i].sprite = null;
            }
            for (int i = 0; i < r_dress2Pic.Length; i++)
            {
                r_dress2Pic[i].sprite = null;
            }
            r_NpcShow.sprite = null;
            r_MoveTool.sprite = null;
            r_PetShow.sprite = null;
            r_PetDress.sprite = null;
        }
    }

    /// <summary>
    /// This mode composes nothing, so the composition texture is destroyed; later size queries
    /// return 0.
    /// </summary>
    public void ManPic_Show_Mode_MultiRenderer_Initialize()
    {
        if (spriteRendererSets == null)
        {
            spriteRendererSets = new SpriteRendererSets(MapRender);
        }

        if (m_Role3D)
        {
            UnityEngine.Object.Destroy(m_Role3D);
        }
    }

    /// <summary>
    /// Positions the layers once per tag, advances the frame, and sets each child's sprite from its
    /// file. Without an NPC id or ManID it returns after the offset update.
    /// </summary>
    public void ManPic_Show_Mode_MultiRenderer_Update(int updateTag)
    {
        int act = (int)m_NowAct;
        int dir = (int)m_Dir;
        // Dress layers use this action; it becomes the move tool action when a move tool file
        // exists.
        int npcActArg_EX = act;
        //优化 挪出到外部减少频繁调用
        if (m_MoveTool != null && m_MoveTool.m_bLoad)
        {
            int tempMove_X = m_MoveTool.GetShowPosX(0, dir);
            int tempMove_Y = m_MoveTool.GetShowPosY(0, dir);
            spriteRendererSets.UpdateRoleOffset(updateTag, m_RawData_Role_Off, m_MoveTool_Pos_Bas, tempMove_X, tempMove_Y);
        }
        else
        {
            spriteRendererSets.UpdateRoleOffset(updateTag, m_RawData_Role_Off, m_MoveTool_Pos_Bas);
        }

        if (bShowNpc)
        {
            if (m_NpcShow != null)
            {
                m_NpcShow.NextFrameIdx(act, dir, ref m_PlayIdx);
            }
        }
        else if (ManID != 0)
        {
            Get_Next_Frame();
            bool showMoveToolAbove = false;
            //移动时会显示 移动工具(腳印)
            if (m_MoveTool != null)
            {
                if (m_bDrawMoveToolFirst)
                {
                    // Directions at or below under, or at or above left_under, put the move tool
                    // above the role; others keep it below.
                    if (dir <= (int)eDirection.under || dir >= (int)eDirection.left_under)
                    {
                        showMoveToolAbove = true;
                    }
                }
                //搭配人物部分的顯示狀態
                npcActArg_EX = (int)m_MoveToolAct;
            }
            spriteRendererSets.SetMoveToolLayer(showMoveToolAbove);
        }
        else
        {
            return;
        }

        // Copied every update because LoadManPicCallBack may change the main material.
        spriteRendererSets.SetMaterial(m_MapRender.sharedMaterial);
        // dress files  dress pic up to 10
        for (int i = 0; i < m_dressPic.Length; i++)
        {
            // Empty or unloaded slots are hidden so a previous sprite does not linger.
            if (m_dressPic[i] == null || (!m_dressPic[i].m_bLoad))
            {
                spriteRendererSets.r_dressPic[i].sprite = null;
                spriteRendererSets.r_dressPic[i].enabled = false;
                continue;
            }
            m_dressPic[i].LoadAllAsSprite();
            spriteRendererSets.r_dressPic[i].enabled = true;
            spriteRendererSets.r_dressPic[i].sprite = m_dressPic[i].GetSprite(npcActArg_EX, dir, m_PlayIdx);
        }

        // =>  3 dress files  dress pic up to 3
        for (int i = 0; i < m_dress2Pic.Length; i++)
        {
            if (m_dress2Pic[i] == null || (!m_dress2Pic[i].m_bLoad))
            {
                spriteRendererSets.r_dress2Pic[i].enabled = false;
                continue;
            }
            m_dress2Pic[i].LoadAllAsSprite();
            spriteRendererSets.r_dress2Pic[i].enabled = true;
            spriteRendererSets.r_dress2Pic[i].sprite = m_dress2Pic[i].GetSprite(npcActArg_EX, dir, m_PlayIdx);
        }


        // Move files 
        if (m_MoveTool == null || (!m_MoveTool.m_bLoad))
        {
            spriteRendererSets.r_MoveTool.sprite = null;
            spriteRendererSets.r_MoveTool.enabled = false;
        }
        else
        {
            m_MoveTool.LoadAllAsSprite();
            spriteRendererSets.r_MoveTool.enabled = true;
            // The move tool, NPC and pet layers use the current action, not the move tool action.
            spriteRendererSets.r_MoveTool.sprite = m_MoveTool.GetSprite(act, dir, m_PlayIdx);
        }

        //npc files
        if ((m_NpcShow != null) && (m_NpcShow.m_bLoad))
        {
            m_NpcShow.LoadAllAsSprite();
            spriteRendererSets.r_NpcShow.enabled = true;
            spriteRendererSets.r_NpcShow.sprite = m_NpcShow.GetSprite(act, dir, m_PlayIdx);
        }
        else
        {
            spriteRendererSets.r_NpcShow.sprite = null;
            spriteRendererSets.r_NpcShow.enabled = false;
        }

        //pet files
        if ((m_PetShow != null) && (m_PetShow.m_bLoad))
        {
            m_PetShow.LoadAllAsSprite();
            spriteRendererSets.r_PetShow.enabled = true;
            spriteRendererSets.r_PetShow.sprite = m_PetShow.GetSprite(act, dir, m_PlayIdx);
        }
        else
        {
            spriteRendererSets.r_PetShow.sprite = null;
            spriteRendererSets.r_PetShow.enabled = false;
        }

        //pet files
        if ((m_PetDress == null) || (!m_PetDress.m_bLoad))
        {
            spriteRendererSets.r_PetDress.enabled = false;
            spriteRendererSets.r_PetDress.sprite = null;
        }
        else
        {
            m_PetDress.LoadAllAsSprite();
            spriteRendererSets.r_PetDress.enabled = true;
            spriteRendererSets.r_PetDress.sprite = m_PetDress.GetSprite(act, dir, m_PlayIdx);
        }
    }

    public void ManPic_Show_Mode_MultiRenderer_Clear()
    {
        if (spriteRendererSets != null)
        {
            spriteRendererSets.Release();
        }
    }



    /// <summary>
    /// A nonzero NPC id selects the NPC drawing path over the role path.
    /// </summary>
    private bool bShowNpc
    {
        get
        {
            if (m_ShowNpcId == 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Advances m_PlayIdx with the first non-null dress file, or else the first special dress file;
    /// one file steps the shared index so all layers stay on the same frame. Without any dress file
    /// the index stays put.
    /// </summary>
    void Get_Next_Frame()
    {
        if (!initialized)
            return; // 未初始化完成不可使用！！


        for (int i = 0; i < m_dressPic.Length; i++)
        {
            if (m_dressPic[i] != null)
            {
                m_dressPic[i].NextFrameIdx((int)m_NowAct, (int)m_Dir, ref m_PlayIdx);
                return;
            }
        }

        for (int i = 0; i < m_dress2Pic.Length; i++)
        {
            if (m_dress2Pic[i] != null)
            {
                m_dress2Pic[i].NextFrameIdx((int)m_NowAct, (int)m_Dir, ref m_PlayIdx);
                return;
            }
        }
    }

    /// <summary>
    /// Composes the NPC frame and, when present, the pet dress into the kind's buffer at byte
    /// offset aStart, then uploads the buffer to the texture.
    /// </summary>
    bool MainPic_Npc_Draw(Texture2D aTxtImage, int aAct, int aDir, int aIdx, int aStart)
    {
        if (m_NpcShow == null)
        {
            return false;
        }
        // Clearing first matters because SetRawToTexture writes only the layers' pixels.
        ClearRawData();
        //NPC作用，直接做此判定，就格式性考量，當做不會變化，改成通式性來考慮 for linux /windows
        if (m_Role_Kind == eRole_Kind.eRole_Kind_Role)
        {
            if (m_RawData_Player == null)
            {
                return false;
            }
            m_NpcShow.SetRawToTexture(m_RawData_Player, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx, m_bPicDataOnly, true);

            if (m_PetDress != null)   //openpet picture when  shown 
            {
                m_PetDress.SetRawToTexture(m_RawData_Player, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx);
            }

            aTxtImage.LoadRawTextureData(m_RawData_Player);
        }
        else
        {
            if (m_RawData == null)
            {
                return false;
            }
            m_NpcShow.SetRawToTexture(m_RawData, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx, m_bPicDataOnly, true);

            if (m_PetDress != null)   //openpet picture when shown 
            {
                m_PetDress.SetRawToTexture(m_RawData, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx);
            }
            aTxtImage.LoadRawTextureData(m_RawData);
        }
        aTxtImage.Apply();

        return true;
    }

    /// <summary>
    /// Composes move tool and dress layers into the shared player buffer; it returns false and
    /// leaves the texture untouched when no layer was drawn.
    /// </summary>
    bool MainPic_Role_Draw(Texture2D aTxtImage, int aAct, int aDir, int aIdx, int aManPos, int aMTPos, bool bMoveTool, bool bShowRole)
    {
        ClearRawData();
        int tActMoveTool = aAct;
        bool bGot = false;
        bool bLayerBefore = false;
        // With m_bDrawMoveToolFirst and a matching direction the move tool is drawn after the
        // role, so it lands on top; otherwise it is drawn before and the role covers it.
        if (bMoveTool && m_MoveTool != null)
        {
            if (m_bDrawMoveToolFirst)
            {
                if (aDir <= (int)eDirection.under || aDir >= (int)eDirection.left_under)
                {
                    bLayerBefore = true;
                }
            }
            tActMoveTool = (int)m_MoveToolAct;
        }

        if (bMoveTool && m_MoveTool != null && !bLayerBefore)
        {
            //先畫 Move的
            DrawMoveTool(aTxtImage, aAct, aDir, aIdx, aMTPos, ref bGot);
        }

        if (bShowRole)
        {
            // 再畫 人的 一般與特殊
            DrawRole(aTxtImage, tActMoveTool, aDir, aIdx, aManPos, ref bGot);
        }

        if (bMoveTool && m_MoveTool != null && bLayerBefore)
        {
            DrawMoveTool(aTxtImage, aAct, aDir, aIdx, aMTPos, ref bGot);
        }

        // The upload always reads the shared player buffer, whatever the kind.
        if (bGot)
        {
            aTxtImage.LoadRawTextureData(m_RawData_Player);
            aTxtImage.Apply();
        }
        return bGot;

    }

    /// <summary>
    /// Only the first layer drawn in a composition passes true as the last SetRawToTexture
    /// argument; bGot then stays true for later layers.
    /// </summary>
    void DrawMoveTool(Texture2D aTxtImage, int aAct, int aDir, int aIdx, int aMTPos, ref bool bGot)
    {
        if (m_MoveTool != null)
        {
            int tRawData_movetool_Off = m_RawData_movetool_Off + aMTPos;
            m_MoveTool.SetRawToTexture(m_RawData_Player, tRawData_movetool_Off, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx, false, !bGot);
            bGot = true;
            aIdx = 0;
        }
    }

    /// <summary>
    /// Draws dress slots in index order, then special dress slots, all at the same offset, so
    /// higher slots are drawn over lower ones.
    /// </summary>
    void DrawRole(Texture2D aTxtImage, int aAct, int aDir, int aIdx, int aStart, ref bool bGot)
    {
        int count = m_dressPic.Length;
        for (int i = 0; i < count; i++)
        {
            if (m_dressPic[i] == null)
            {
                continue;
            }
            m_dressPic[i].SetRawToTexture(m_RawData_Player, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx, false, !bGot);
            bGot = true;
        }
        count = m_dress2Pic.Length;
        for (int i = 0; i < count; i++)
        {
            if (m_dress2Pic[i] == null)
            {
                continue;
            }
            m_dress2Pic[i].SetRawToTexture(m_RawData_Player, aStart, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx, false, !bGot);
            bGot = true;
        }
    }

    public Material GetShowMaterial()
    {
        return m_MapRender.material;
    }

    /// <summary>
    /// Renders the requested frame into a caller's texture; it returns false before Initialize.
    /// ManID chooses role or NPC composition.
    /// </summary>
    public bool SetNowFrameToTexture(Texture2D aTxtImage, int aAct, int aDir, int aIdx, int aManPos, int aMTPos, bool bMoveTool, bool bShowRole)
    {
        if (!initialized)
            return false; // 未初始化完成不可使用！！
        // Resizes the target to the composition texture first so the uploaded buffer matches its
        // size.
        if (bMoveTool || (ManID == 0))
        {
            if (aTxtImage.width != m_Role3D.width || aTxtImage.height != m_Role3D.height)
            {
                aTxtImage.Resize(m_Role3D.width, m_Role3D.height);
            }
        }
        if (ManID != 0)
        {
            return MainPic_Role_Draw(aTxtImage, aAct, aDir, aIdx, aManPos, aMTPos, bMoveTool, bShowRole); // 從ManPicFile讀取 賦值繪 Texture2D
        }
        else
        {
            return MainPic_Npc_Draw(aTxtImage, aAct, aDir, aIdx, aManPos); // 從ManPicFile讀取 賦值繪 Texture2D
        }

    }

    /// <summary>
    /// Draws a single file's frame at offset 0 into a fresh buffer of the current byte length.
    /// </summary>
    public bool SetNowFrameToTexture_Test(Texture2D aTxtImage, int aKind, int aFidx, int aAct, int aDir, int aIdx)
    {
        UnityEngine.Debug.Log("SetNowFrameToTexture_Test");
        ManPicFile tManPicFile = null;
        switch (aKind)
        {
            case (int)eManPicFile.mpf_dress:
                tManPicFile = m_dressPic[aFidx];
                break;
            case (int)eManPicFile.mpf_dress_sp:
                tManPicFile = m_dress2Pic[aFidx];
                break;
            case (int)eManPicFile.mpf_MoveTool:
                tManPicFile = m_MoveTool;
                break;
            case (int)eManPicFile.mpf_Npc:
                tManPicFile = m_NpcShow;
                break;
            case (int)eManPicFile.mpf_pet_img:
                tManPicFile = m_PetShow;
                break;
            case (int)eManPicFile.mpf_pet_dress:
                tManPicFile = m_PetDress;
                break;
            default:
                break;
        }

        if (tManPicFile == null)
        {
            return false;
        }


        byte[] lRawData = new byte[m_RawDataLen];
        if (tManPicFile.SetRawToTexture(lRawData, 0, aTxtImage.width, aTxtImage.height, aAct, aDir, aIdx))
        {
            aTxtImage.LoadRawTextureData(lRawData);
            aTxtImage.Apply();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Places this object under its parent in pixels scaled by 0.01 and sets the raw offset used by
    /// later draws. Roles use a fixed manager value; NPCs and pets are placed from the NPC file's
    /// current act and direction.
    /// </summary>
    public void FixManShowPos()
    {
        Vector3 aFixPos = Vector3.zero;
        if (m_Role_Kind == eRole_Kind.eRole_Kind_Role)
        {
            aFixPos = Role_Manager.cRoleShowMoveToolPos_Fix;
        }
        else if ((m_Role_Kind == eRole_Kind.eRole_Kind_Npc) || (m_Role_Kind == eRole_Kind.eRole_Kind_Pet))
        {
            if (m_bPicDataOnly)
            {
                // Example: X offset 10 and Y offset 20 give (25, -35, 0), which becomes (0.25,
                // -0.35, 0) after scaling.
                aFixPos = new Vector3(15 + m_NpcShow.GetXOffset((int)m_NowAct, (int)m_Dir), (-15) - m_NpcShow.GetYOffset((int)m_NowAct, (int)m_Dir), 0);
                m_RawData_Role_Off = 0;
            }
            else
            {
                aFixPos = new Vector3(15 - m_NpcShow.GetShowPosX((int)m_NowAct, (int)m_Dir) - m_RawData_Role_Pos_X, (-15) + m_NpcShow.GetShowPosY((int)m_NowAct, (int)m_Dir) - m_RawData_Role_Pos_Y, 0);
                m_RawData_Role_Off = GetRawOff(C_RawData_Role_Pos_X, C_RawData_Role_Pos_Y);
            }
        }
        transform.localPosition = aFixPos * 0.01f;

        if (m_fixPosCallBack != null)
        {
            m_fixPosCallBack(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z));
        }

    }

    /// <summary>
    /// Returns 0 for every kind except NPC. Example in pic-data-only mode: Y offset 20 and height
    /// 100 give -15 - 20 - 100 = -135, returned as -1.35.
    /// </summary>
    public float GetBottomYPos()
    {
        float theRetY = 0f;
        if (m_Role_Kind == eRole_Kind.eRole_Kind_Npc)
        {
            if (m_bPicDataOnly)
            {
                theRetY = -15 - m_NpcShow.GetYOffset((int)m_NowAct, (int)m_Dir) - m_NpcShow.GetShowNewHeight((int)m_NowAct, (int)m_Dir);
            }
            else
            {
                theRetY = -(m_Role3D.height - (m_NpcShow.GetShowNewHeight((int)m_NowAct, (int)m_Dir) + m_NpcShow.GetYOffset((int)m_NowAct, (int)m_Dir))) + m_NpcShow.GetShowPosY((int)m_NowAct, (int)m_Dir) + 128;
            }
        }
        theRetY *= 0.01f;
        return theRetY;
    }

    /// <summary>
    /// Tests a frame step with a local index so the shared m_PlayIdx is not advanced; non-NPC kinds
    /// always get false.
    /// </summary>
    public bool GetNPCActDirPicidx(int aAct, int aDir)
    {
        int ms_PlayIdx = 0;
        if (m_Role_Kind == eRole_Kind.eRole_Kind_Npc)
        {
            if (m_NpcShow != null)
            {
                return m_NpcShow.NextFrameIdx(aAct, aDir, ref ms_PlayIdx);
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the current frame's atlas sprite only when CheckNeedUpdate reports it stale.
    /// </summary>
    private void CreateSprite(int updateTag)
    {
        int tActMain = (int)m_NowAct;
        int tDir = (int)m_Dir;
        int tRawData_Role_Off = m_RawData_Role_Off;
        int tRawData_movetool_Off = m_MoveTool_Pos_Bas;
        if (roleAtlas.CheckNeedUpdate(updateTag, tActMain, tDir, m_PlayIdx))
        {
            if (transform.parent == null)
            {
                roleAtlas.AtlasTexture.name = name + "_Atlas";
            }
            else
            {
                roleAtlas.AtlasTexture.name = transform.parent.name + "_Atlas";
            }
            if (bShowNpc)
            {
                MainPic_Npc_Draw(m_Role3D, tActMain, tDir, m_PlayIdx, tRawData_Role_Off);
            }
            else
            {
                // A role frame with no layers drawn adds nothing, so the atlas keeps any older
                // sprite for this slot.
                if (!MainPic_Role_Draw(m_Role3D, tActMain, tDir, m_PlayIdx, tRawData_Role_Off, tRawData_movetool_Off, true, true))
                {
                    return;
                }
            }
            // When the atlas is full, the tag is bumped so every cached frame counts as stale on
            // the next update, and this frame is placed into a freshly cleared atlas.
            if (!roleAtlas.AddSprite(m_Role3D, updateTag, tActMain, tDir, m_PlayIdx))
            {
                UpdateDataTag();
                roleAtlas.ResetTexture(updateTag);
                roleAtlas.AddSprite(m_Role3D, updateTag, tActMain, tDir, m_PlayIdx);
            }
        }
    }

    /// <summary>
    /// Starts at -1 so the first bump gives 0; it wraps to 0 after int.MaxValue.
    /// </summary>
    int dataUpdateTag = -1;
    public void UpdateDataTag()
    {
        if (dataUpdateTag < int.MaxValue)
        {
            dataUpdateTag++;
        }
        else
        {
            dataUpdateTag = 0;
        }
    }


    public int RoleSpriteSize = 256;

    #region testview
    public Texture2D TestViewTexture;
    public int DrawFileIndex;
    public int DrawPicIndex;
    public int DrawHeaderIndex;
    public Sprite TestViewSprite;
    public SpriteRenderer TestViewRenderer;
    [ContextMenu("ShowTexture_dressPic")]
    public void GetTexture()
    {
        if (TestViewTexture == null)
        {
            TestViewTexture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        }
        ManPicFile theManPic = m_MoveTool;
        theManPic.LoadAllAsSprite(false, true);
        TestViewSprite = theManPic.GetSprite(0, 0, 0);
    }
    #endregion
}
