using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine.Networking;

/// <summary>
/// 此class為人物貼圖資訊
/// </summary>
//使用類別
[Serializable]
public class ManPicFile
{
	//結構
	private sManHeader m_ManHeader;				//人物貼圖header結構
	private List<ManPicSingle> m_manpiclist;		//人物圖sigle drewingt 列表 (8方向 分開儲存)
	private Stream m_picStream;						//人物圖檔byte array
	private ManPicLoadCallback m_loadcallback;		//載入委派事件

    // For Role Sprite
    private List<Sprite[]> manpicSpriteList;


	private bool m_initialized;                    //是否已初始化
    private static byte[] textureBuffer;
    private string m_filepath = string.Empty;
    private UnityWebRequest m_request;              //DownLoadManPic's request for a path that is no local file

	public ManPicFile()
	{
		Initialize();
	}

	//是否已載入
	public bool m_bLoad{ get; private set; }
	//片檔名
	public string m_FileName{ get; private set; }


	~ManPicFile(){
		ClearManPic ();
	}

	//顯示位置X
	public int GetShowPosX(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].PosX;
		return 0;
	}

	//顯示位置Y
	public int GetShowPosY(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].PosY;
		return 0;
	}

	//顯示XOffset
	public int GetXOffset(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].XOffset;
		return 0;
	}

	//顯示YOffset
	public int GetYOffset(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].YOffset;
		return 0;
	}

	//顯示寬度
	public int GetShowPicWidth(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].PicWidth;
		return 0;
	}

	//顯示高度
	public int GetShowPicHeight(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].PicHeight;
		return 0;
	}

	//調整高度
	public int GetShowNewHeight(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].NewHeight;
		return 0;
	}
	
	//繪圖旗標
	public uint GetShowDrawFlag(int aAct,int aDir)
	{
		int picidx = 0;
		if(GetManPicIdx(aAct,aDir,out picidx))
			return m_manpiclist[picidx - 1].DrawFlag;
		return 0;
	}

	public void Initialize()
	{
		if(m_initialized)
			return;
		m_ManHeader = new sManHeader(0);
		m_manpiclist = new List<ManPicSingle>();
		
		m_initialized = true;
		m_bLoad = false;

	}


	//釋放使用資料
	public void ClearManPic()
	{
		
		if(m_picStream!=null)
		{
			Debug.Log("ManPicFile Ondestroy!! file:"+m_FileName);
			m_picStream.Close();
			m_picStream.Dispose();
			m_picStream = null;
		}

		for(int i=m_manpiclist.Count,j=0;j<i;j++)
		{
			m_manpiclist[j] = null;
		}
		m_manpiclist.Clear();

		m_bLoad = false;
        if (manpicSpriteList != null)
        {
            manpicSpriteList.Clear();
        }
	}



	//前進到下一個畫格，超過畫格數時回到0
	public bool NextFrameIdx(int aAct,int aDir,ref int aFrameIdx)
	{
		if (!m_bLoad)
			return false;

		aFrameIdx++;
		int picidx = 0;
		if(!GetManPicIdx(aAct,aDir,out picidx))
		{
			aFrameIdx = 0;
			return false;

		}

		if(aFrameIdx >= m_manpiclist[picidx-1].piccount)
			aFrameIdx = 0;

		return true;
		
	}
		


	//依照動作與方向取得圖片索引
	private int GetActDirPicidx(int aAct,int aDir)
	{
		if(aAct >= m_ManHeader.AniInd.GetLength(0))
			return 0;

		if(aDir >= m_ManHeader.AniInd.GetLength(1))
			return 0;

		return m_ManHeader.AniInd[aAct, aDir];
	}

	public bool SetRawToTexture(byte[] destRaw,int aStart,int aWidth,int aHeight,int aAct,int aDir,int aFrameidx,bool bPicDataOnly = false,bool bSingleLayer = false)
	{

		if (!m_bLoad)
			return false;

		if (destRaw == null)
			return false;

		int picidx = 0;
		if(!GetManPicIdx(aAct,aDir,out picidx))
		{
			aAct = 0;
			if(!GetManPicIdx(aAct,aDir,out picidx))
				return false;
		}

		if(aFrameidx >= m_manpiclist[picidx-1].piccount)
			aFrameidx = 0;

        if (!m_manpiclist[picidx - 1].DrawRawData(destRaw, aStart, aWidth, aHeight, aFrameidx, bPicDataOnly, bSingleLayer))
        {
            Debug.LogError("SetRawToTexture Error, filename:" + m_FileName); 
            return false;
        }


		return true;
	
	}

	//取得人物貼圖資訊
	private bool GetManPicIdx(int aAct,int aDir,out int aPicidx)
	{
		aPicidx  = 0;
		if (!m_bLoad)
			return false;

		aPicidx = GetActDirPicidx(aAct,aDir);
		if(aPicidx <= 0)
			return false;

		if(m_manpiclist == null)
			return false;

		if(aPicidx > m_manpiclist.Count)
			return false;

		return true;
	}



	//人物貼圖讀檔
	//@aFileName: 貼圖檔路徑及檔名 不包含副檔名
	public bool LoadManPic(string aFileName,ManPicLoadCallback acallback)
	{
		
		m_loadcallback	=	acallback;
		m_FileName      = aFileName;
        m_filepath = CGResource.GetAssetPath(aFileName);

        Coroutines.Start(DownLoadManPic());

		return false;
            

	}


	//讀檔失敗時通知委派事件
	private void NotLoadPicFile()
	{

		if(m_loadcallback!=null)
		{
			m_loadcallback(m_FileName);
			m_loadcallback=null;
		}
	}

	//實際執行執行人物貼圖讀檔
	private bool LoadManPicFile(string aFile)
	{
		//讀檔
		m_picStream = null;
		if(!aFile.Contains("file://") && File.Exists(aFile))
		{
			m_picStream = new FileStream(aFile,FileMode.Open,FileAccess.Read);
		}
		else
		{
			Debug.LogWarning("LoadManPicFile "+ aFile);
            UnityWebRequest uwr = m_request;
            if (!uwr.isHttpError && !uwr.isNetworkError)
			{
                m_picStream= new MemoryStream(uwr.downloadHandler.data);
			}
			else
			{
				Debug.LogError(uwr.error);
			}
            uwr.Dispose();
		}
		
		if(m_picStream == null)
		{
			Debug.LogWarning("LoadManPicFile Fail:"+ aFile);
			return  false;
		}


		if (!ReadPicHead())
		{
			return false;
		}

		m_bLoad = true;
		if(m_loadcallback!=null)
		{
			m_loadcallback(m_FileName);
			m_loadcallback=null;
		}
		return  true;
	}
	
	IEnumerator DownLoadManPic()
	{
		// A path that is no local file is downloaded first, while the frames go on.
		if (m_filepath.Contains("file://") || !File.Exists(m_filepath))
			yield return (m_request = UnityWebRequest.Get(m_filepath)).SendWebRequest();
		if (!LoadManPicFile(m_filepath))
		{
			NotLoadPicFile();
			yield return null;
		}
		else
		{
			yield return null;
		}

		yield return null;
	}

	private bool ReadPicHead()
	{
        try
        {
            BinaryReader br = new BinaryReader(m_picStream);
            //讀取MzPicBase
            m_ManHeader.Flag = br.ReadUInt32();
            for (int i = 0; i < ManPicFileManager.ManHeader_AniInd_1; i++)
            {
                for (int j = 0; j < ManPicFileManager.ManHeader_AniInd_2; j++)
                {
                    m_ManHeader.AniInd[i, j] = br.ReadUInt16();
                }
            }
            m_ManHeader.AniCount = br.ReadInt32();

            for (int i = 0; i < m_ManHeader.AniCount; i++)
            {
                ManPicSingle mps = new ManPicSingle();

                if (!mps.LoadManPicSingleHead(br))
                    throw new EndOfStreamException();

                m_manpiclist.Add(mps);

            }
        }
        catch (Exception)
        {
            m_picStream.Close();
            m_picStream.Dispose();
            return false;
        }

        return true;
	}

    public int GetFrameCount(int aAct, int aDir)
    {
        int picidx = 0;
        if (!GetManPicIdx(aAct, aDir, out picidx))
        {
            return 0;
        }
        return m_manpiclist[picidx - 1].piccount;
    }

    public Sprite GetSprite(int aAct, int aDir, int aFrameidx)
    {
        if (manpicSpriteList == null)
            return null;
        int picidx = 0;
        if (!GetManPicIdx(aAct, aDir, out picidx))
        {
            aAct = 0;
            if (!GetManPicIdx(aAct, aDir, out picidx))
                return null;
        }

        if (aFrameidx >= m_manpiclist[picidx - 1].piccount)
            aFrameidx = 0;

        if (picidx - 1 < manpicSpriteList.Count)
        {
            return manpicSpriteList[picidx - 1][aFrameidx];
        }
        return null;
    }
    public void LoadAllAsSprite(bool freeBinaryData = false,bool reset = false)
    {
        if (!m_bLoad)
            return;
        if (manpicSpriteList == null)
            manpicSpriteList = new List<Sprite[]>();
        else
        {
            if (reset && m_picStream != null)
                manpicSpriteList.Clear();
            else
                return;
        }
            

        int textureSize = ManPic_Role_Show.RoleAtlasSize;

        List<Texture2D> atlasTextures = new List<Texture2D>();
        List<Rect> blankList = new List<Rect>();

        if(textureBuffer == null || textureBuffer.Length != textureSize * textureSize * 4)
            textureBuffer = new byte[textureSize * textureSize * 4];

        BinaryReader br = new BinaryReader(m_picStream);
        int texIdx = 0;
        for (int i = 0; i < m_manpiclist.Count; i++)
        {
            ManPicSingle mps = m_manpiclist[i];
            Sprite[] spriteAry = new Sprite[mps.PicFileHeaders.Length];
            sPicFileHeader fileHeader = mps.PicFileHeaders[0];
            manpicSpriteList.Add(spriteAry);
            for (int j = 0; j < mps.PicFileHeaders.Length; j++)
            {
                try
                {
                    sPicFileHeader header = mps.PicFileHeaders[j];
                    if (header.picdata == null)
                    {
                        br.BaseStream.Position = header.Offset;
                        byte[] zipData = br.ReadBytes((int)header.ZPicSize);
                        header.picdata = new byte[header.PicRunLenSize];
                        RMSGlobal.DecompressArray(zipData, header.picdata);
                        zipData = null;
                        mps.PicFileHeaders[j].picdata = header.picdata;
                    }
                   
                    Rect require = new Rect(0, 0, header.NewWidth + 2, header.NewHeight + 2);
                    if (!GetRect(blankList, ref require))
                    {
                        if (texIdx < atlasTextures.Count)
                        {
                            atlasTextures[texIdx].LoadRawTextureData(textureBuffer);
                            atlasTextures[texIdx].Compress(true);
                            atlasTextures[texIdx].Apply(true,true);
                            texIdx++;
                        }
                            

                        if (atlasTextures.Count <= texIdx)
                        {
                            atlasTextures.Add(new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false));
                            atlasTextures[texIdx].name = Path.GetFileNameWithoutExtension(this.m_FileName) + "_" + texIdx;
                            blankList = new List<Rect>() { new Rect(0, 0, textureSize, textureSize) };
                            for (int k = 0;k < textureBuffer.Length;k++ )
                            {
                                textureBuffer[k] = 0;
                            }
                            if (!GetRect(blankList, ref require))
                            {
                                Debug.LogError("Create Role Atlas Error");
                            }
                                
                        }
                    }
                    
                    Vector2 pivot = new Vector2(-(float)(mps.PosX + header.AddX + header.XOffset) / header.NewWidth, 
						(float)(-mps.PosY - header.AddY + header.YOffset + header.NewHeight + 192) / header.NewHeight);
                    
                    FillSpriteRect(textureBuffer, textureSize, header.picdata, (int)require.x, (int)require.y, (int)header.NewWidth, (int)header.NewHeight);
                    require.width = header.NewWidth;
                    require.height = header.NewHeight;
                    spriteAry[j] = Sprite.Create(atlasTextures[texIdx], require, pivot);
                    spriteAry[j].name = Path.GetFileNameWithoutExtension(this.m_FileName) + "_" + i + "_" + j;
                    if (freeBinaryData)
                    {
                        mps.PicFileHeaders[j].picdata = null;
                    }

                }
                catch (System.Exception e)
                {
                    Debug.LogError(string.Format("LoadPNGBytes \"{0}\" Fail !! Exception : {1}", m_FileName, e.Message));
                }
            }
        }

        if (texIdx < atlasTextures.Count)
        {
            atlasTextures[texIdx].LoadRawTextureData(textureBuffer);
            atlasTextures[texIdx].Compress(true);
            atlasTextures[texIdx].Apply(true,true);
        }
            
        if (freeBinaryData)
        {
            this.m_picStream.Close();
            this.m_picStream.Dispose();
            this.m_picStream = null;
        }
    }

    public static void CheckSpriteTexture()
    {
        if (DelayApplyTexture.Count == 0)
            return;

        DelayApplyTexture[0].Apply(true, true);
        DelayApplyTexture.RemoveAt(0);
    }
    private static List<Texture2D> DelayApplyTexture = new List<Texture2D>();
    
    private bool GetRect(List<Rect> rects, ref Rect require)
    {
        for (int i = 0; i < rects.Count; i++)
        {
            if (rects[i].width >= require.width && rects[i].height >= require.height)
            {
                Rect targetRect = rects[i];
                rects.RemoveAt(i);
                require.x = targetRect.x;
                require.y = targetRect.y;
                Rect rRect = new Rect(targetRect.x + require.width, targetRect.y, targetRect.width - require.width, require.height);
                Rect bRect = new Rect(targetRect.x, targetRect.y + require.height, targetRect.width, targetRect.height - require.height);
                Rect altRRect = new Rect(targetRect.x + require.width, targetRect.y, targetRect.width - require.width, targetRect.height);
                Rect altBRect = new Rect(targetRect.x, targetRect.y + require.height, require.width, targetRect.height - require.height);
                if (rRect.width + rRect.height + bRect.width + bRect.height > altRRect.width + altRRect.height + altBRect.width + altBRect.height)
                {
                    rRect = altRRect;
                    bRect = altBRect;
                }
                if (rRect.width > 0 && rRect.height > 0)
                    rects.Add(rRect);
                if (bRect.width > 0 && bRect.height > 0)
                    rects.Add(bRect);
                return true;
            }
        }
        return false;
    }

    private void FillSpriteRect(byte[] textureByte, int textureWidth, byte[] spriteByte, int dstX, int dstY, int srcW, int srcH)
    {
        for (int x = 0; x < srcW; x++)
        {
            for (int y = 0; y < srcH; y++)
            {
                int srcIdx = (y * srcW + x) * 4;

                int dstIdx = ((dstY + y) * textureWidth + dstX + x) * 4;
                for (int i = 0; i < 4; i++)
                {
                    textureByte[dstIdx + i] = spriteByte[srcIdx + i];

                }
            }
        }

    }
}
#region ManpicSingle
public class ManPicSingle
{
    private const int RoleColorArea = 4;

	private sPicFileHeader[]m_picFileHeaders;
	private BinaryReader m_Reader;//檔案內流程動畫位置
    private sAnmHeader m_AnmHeader = new sAnmHeader();

	public ManPicSingle()
	{
		
	}

    public int piccount { get { return m_AnmHeader.FrameCount; } }
    //顯示位置X
    public int PosX { get { return m_AnmHeader.PosX; } }
    //顯示位置Y
    public int PosY { get { return m_AnmHeader.PosY; } }
    //顯示XOffset
    public int XOffset { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].XOffset; else return 0; } else return 0; } }
    //顯示YOffset
    public int YOffset { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].YOffset; else return 0; } else return 0; } }
    //顯示寬度
    public int PicWidth { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].Width; else return 0; } else return 0; } }
    //顯示高度
    public int PicHeight { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].Height; else return 0; } else return 0; } }
    //顯示調整高度
    public int NewHeight { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].NewHeight; else return 0; } else return 0; } }
    //顯示DrafFlg
    public uint DrawFlag { get { if (m_picFileHeaders != null) { if (m_picFileHeaders.Length > 0) return m_picFileHeaders[0].DrawFlag; else return 0; } else return 0; } }


    public bool DrawRawData(byte[] destRaw, int aStart, int aDestWidth, int aHeight, int frameidx, bool bPicDataOnly, bool bSingleLayer)
    {
        if (m_picFileHeaders == null)
            return false;

        if (frameidx < 0 || frameidx >= m_picFileHeaders.Length)
            return false;

        if (m_picFileHeaders[frameidx].picdata == null && !LoadManPicSingleData(frameidx))
            return false;

        int srcWidth = m_picFileHeaders[frameidx].NewWidth * RoleColorArea;
        int desWidth = aDestWidth * RoleColorArea;

        int desIdx = aStart;
        int srcIdx = 0;


        int destYStart = 0;
        int destXStart = 0;
        int destX = 0;
        int destY = 0;

        if (bPicDataOnly)
        {
            destYStart = aHeight - m_picFileHeaders[frameidx].NewHeight;
            destXStart = m_picFileHeaders[frameidx].AddX;
        }
        else
        {
            destYStart = aHeight - (m_picFileHeaders[frameidx].NewHeight + m_AnmHeader.PosY + m_picFileHeaders[frameidx].YOffset);
            destXStart = m_AnmHeader.PosX + m_picFileHeaders[frameidx].XOffset;
        }
        destX = destXStart * RoleColorArea;
        destY = destYStart;
        desIdx = aStart + (destY * desWidth) + destX;


        if (desIdx < 0)
        {
            Debug.LogError(string.Format("DrawRawData aDesBse Error,  aDesBse:{0}",desIdx));
        }

        int colorCount = 0;
        int desCByte = 0;
        int srcCByte = 0;
        int alpha;
        int newColor;
        try
        {
            for (int h = 0; h < m_picFileHeaders[frameidx].NewHeight; h++)
            {
                if (bSingleLayer)
                {
                    Array.Copy(m_picFileHeaders[frameidx].picdata, srcIdx, destRaw, desIdx, srcWidth);
                }
                else
                {
                    colorCount = 0;
                    for (int w = 0; w < m_picFileHeaders[frameidx].NewWidth; w++)
                    {
                        if (destXStart + w >= aDestWidth)
                            break;
                        desCByte = desIdx + colorCount;  //desIdx為該行的起始處
                        srcCByte = srcIdx + colorCount;
                        if (m_picFileHeaders[frameidx].picdata[srcCByte + 3] > 0)
                        {
                            alpha = m_picFileHeaders[frameidx].picdata[srcCByte + 3] + destRaw[desCByte + 3];
                            if (alpha > 255)
                                alpha = 255;
                            for (int a = 0; a < 3; a++)
                            {
                                newColor = (byte)((m_picFileHeaders[frameidx].picdata[srcCByte + 3] * m_picFileHeaders[frameidx].picdata[srcCByte + a] + (alpha - m_picFileHeaders[frameidx].picdata[srcCByte + 3]) * destRaw[desCByte + a]) / alpha);
                                destRaw[desCByte + a] = (byte)newColor;
                            }
                            destRaw[desCByte + 3] = (byte)alpha;
                        }
                        colorCount+= RoleColorArea;
                    }
                }
                srcIdx += srcWidth;
                desIdx += desWidth;
            }

        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }

    ~ManPicSingle()
    {
        ClearManPicSingle();
    }
	private void ClearManPicSingle()
	{
		
		if(m_picFileHeaders!=null)
		{
			for(int i=m_picFileHeaders.Length,j=0;j<i;j++)
				m_picFileHeaders[j].picdata = null;
			m_picFileHeaders = null;
		}

		if(m_Reader != null)
		{
			m_Reader.Close();
			m_Reader = null;

		}
	}
	

	//人物貼圖讀檔
	//@br : binarry reader 來源檔
	public bool LoadManPicSingleHead(BinaryReader br)
	{

        if (br == null)
        {
            return false;
        }
        m_Reader = br;

        m_AnmHeader.PosX = m_Reader.ReadInt32();
        m_AnmHeader.PosY = m_Reader.ReadInt32();
        m_AnmHeader.Interval = m_Reader.ReadUInt32();

        m_AnmHeader.FrameCount = m_Reader.ReadByte();
        m_AnmHeader.Reserve1 = m_Reader.ReadSByte();
        m_picFileHeaders = new sPicFileHeader[m_AnmHeader.FrameCount];

        for (int i = 0; i < m_AnmHeader.FrameCount; i++)
        {
            int keysize = m_Reader.ReadByte();
            for (int j = 0; j < keysize; j++)
            {

                try
                {
                    m_picFileHeaders[i].PicName = DataReader.big5encoding.GetString(m_Reader.ReadBytes(ManPicFileManager.PicFileHeader_PicName), 0, ManPicFileManager.PicFileHeader_PicName);
                    m_picFileHeaders[i].XOffset = m_Reader.ReadInt32();
                    m_picFileHeaders[i].YOffset = m_Reader.ReadInt32();
                    m_picFileHeaders[i].Width = m_Reader.ReadUInt16();
                    m_picFileHeaders[i].Height = m_Reader.ReadUInt16();
                    m_picFileHeaders[i].SortAdd = m_Reader.ReadInt32();
                    m_picFileHeaders[i].DrawFlag = m_Reader.ReadUInt32();
                    m_picFileHeaders[i].ARGB = m_Reader.ReadInt32();
                    m_picFileHeaders[i].NewWidth = m_Reader.ReadUInt16();
                    m_picFileHeaders[i].NewHeight = m_Reader.ReadUInt16();
                    m_picFileHeaders[i].ZPicSize = m_Reader.ReadUInt32();
                    m_picFileHeaders[i].PicRunLenSize = m_Reader.ReadUInt32();
                    m_picFileHeaders[i].Offset = m_Reader.BaseStream.Position;
                    m_Reader.BaseStream.Position += m_picFileHeaders[i].ZPicSize;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        return true;
	}


    //人物貼圖畫格資料讀檔
    //@fidx : 畫格索引
    private bool LoadManPicSingleData(int fidx)
    {
        if (m_Reader == null)
        {
            return false;
        }

        try
        {
            m_Reader.BaseStream.Position = m_picFileHeaders[fidx].Offset;
            byte[] zipData = m_Reader.ReadBytes((int)m_picFileHeaders[fidx].ZPicSize);
            m_picFileHeaders[fidx].picdata = new byte[m_picFileHeaders[fidx].PicRunLenSize];
            RMSGlobal.DecompressArray(zipData, m_picFileHeaders[fidx].picdata);
            zipData = null;
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

	public sPicFileHeader[] PicFileHeaders { get { return m_picFileHeaders; } }
}
#endregion
public class ManPicFileManager
{
    public const int BaseRoleSize = 256;
    public const int RoleColorSize = 4;
    public const int DOLL_LEVEL = 12;
    public const int DOLL_LEVEL2 = 5;
    public const int ManHeader_AniInd_1 = 13;
    public const int ManHeader_AniInd_2 = 8;
    public const int PicFileHeader_PicName = 40;
    public const int Base2DRoleWidth = 384;
    public const int Base2DRoleHeight = 620;
	static ManPicLoadCallback  ep;
    //人物貼圖管理類別
    private static Dictionary<string, ManPicFileInfo> manPicFiles = new Dictionary<string, ManPicFileInfo>();
    private static List<ManPicRequestHandler> manPicRequestList = new List<ManPicRequestHandler>();
	public ManPicFileManager(){
	}

    public static void LoadManPic(string aname, ManPicRequestLoadCallback acallback, params object[] args)
    {
    	
		ManPicFileInfo p;
        bool wasInbuild = false;
		if( manPicFiles.TryGetValue(aname, out p))
        {
            wasInbuild = true;
            bool load = p.GetManPic().m_bLoad;
			p.UnUse();
			if(load)
			{
				if (acallback!=null)
				{
					acallback(aname, p.GetManPic(), args);
				}
				return;
			}
		}
        ManPicRequestHandler requestHandler = new ManPicRequestHandler(aname, acallback, args);
        manPicRequestList.Add(requestHandler);
        //當前並無該人物貼圖檔案被登記排入被監管。
        if (!wasInbuild)
		{
			ManPicFileInfo pic = new ManPicFileInfo ();
			manPicFiles [aname] = pic;
            //將該檔案發配去讀取該人物貼圖。
			pic.LoadPicFile(aname, LoadManPicCallBack);
		}


    }

    public static void LoadManPicCallBack(string aname)
    {
        int max = manPicRequestList.Count - 1;
        ManPicFileInfo pic;
        if (manPicFiles.TryGetValue(aname, out pic))
        {
            if (!pic.bLoad)
            {
                manPicFiles.Remove(aname);
                pic = null;
            }
        }
        for (int i = max; i >= 0; i--)
        {
            var h = manPicRequestList[i];
            if (h.filename == aname)
            {
                if (h.handler != null)
                {
                    if (pic != null)
                        ((ManPicRequestLoadCallback)h.handler).Invoke(aname, pic.GetManPic(), h.args);
                    else
                        ((ManPicRequestLoadCallback)h.handler).Invoke(aname, null, h.args);
                }
                manPicRequestList.RemoveAt(i);
                h = null;
            }
        }
    }

	public static void UnUseManPic(string name)
	{	
		if(manPicFiles.ContainsKey(name))
		{
			manPicFiles[name].UnUse();
		}
	}

	public static void ClearManPic()
	{
		
		List<string> keys = new List<string>();
		foreach(string key in manPicFiles.Keys)
		{
			try{
			keys.Add(key);
			manPicFiles[key].ClearManPicFile();
			}
			catch(Exception){}
		}
		for(int i= keys.Count,j=0;j<i;j++)
			manPicFiles.Remove(keys[j]);
		keys.Clear();
		manPicFiles.Clear();

		System.GC.Collect();
	}

    public static void ClearUnusedManPic()
    {
        List<string> keys = new List<string>();
        foreach (KeyValuePair<string, ManPicFileInfo> pic in manPicFiles)
        {
            try
            {
                if (pic.Value.canRemove)
                {
                    keys.Add(pic.Key);
                    pic.Value.ClearManPicFile();
                }
            }
            catch (Exception) { }
        }
        for (int i = keys.Count, j = 0; j < i; j++)
            manPicFiles.Remove(keys[j]);
        keys.Clear();

        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
}

public class ManPicRequestHandler
{
    public string filename;
    public object handler;
    public object[] args;

    public ManPicRequestHandler(string aname, object handler, object[] args)
    {
        filename = aname;
        this.handler = handler;
        this.args = args;
    }
}

public class ManPicFileInfo
{
	public int m_UseCount{get;private set;}
	private ManPicFile m_ManPicFile;


	public ManPicFileInfo()
	{

	}

	~ManPicFileInfo()
	{
		ClearManPicFile ();
	}

	public  void LoadPicFile(string aName,ManPicLoadCallback acallback)
	{
		m_UseCount = 0;
		m_ManPicFile = new ManPicFile ();
		m_ManPicFile.LoadManPic (aName,acallback);
	}

	public bool bLoad{ get { return m_ManPicFile.m_bLoad; } }
	public string  FileName{ get { return m_ManPicFile.m_FileName; } }

	public ManPicFile GetManPic()
	{
		m_UseCount++;
		return m_ManPicFile;
	}
	public void UnUse()
	{
		m_UseCount--;
		if(m_UseCount < 0){
			string name = "null";
			if(m_ManPicFile != null)
			{
				name = m_ManPicFile.m_FileName;
			}
		}
	
		if (m_UseCount == 0)
		{
			string name = "null";
			if(m_ManPicFile != null)
			{
				name = m_ManPicFile.m_FileName;
			}
		}
	
	}
	//釋放使用資料
	public void ClearManPicFile()
	{
		m_UseCount = 0;
		if (m_ManPicFile != null)
		{
			m_ManPicFile.ClearManPic ();
			m_ManPicFile = null;
		}

	}

    public bool canRemove
    {
        get
        {
            return m_UseCount == 0;
        }
    }

}

public class PlayVedio : MonoBehaviour {
		 
	public static void PlayMovie(bool Value,string fileName){

		#if (UNITY_ANDROID || UNITY_IPHONE) && !UNITY_EDITOR
		Handheld.PlayFullScreenMovie(fileName, Color.black, Value?FullScreenMovieControlMode.CancelOnInput:FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);

		#endif


		Debug.Log("filename = "+fileName);
		Debug.Log("value = "+ Value);

		Debug.Log("Showed Vedio");


	}
}
