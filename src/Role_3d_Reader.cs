/*
 * Decodes a role animation asset from a Unity TextAsset and alpha-blends its first picture into a
 * canvas supplied by the caller, at 4 bytes per pixel. The public LoadRole2DData wraps the asset
 * bytes in a reader. The private overload parses the animation header, then the first frame's
 * first picture header and pixels. SetRawData composites those pixels into the canvas, measuring
 * rows from a bottom-left origin. Each stage catches and logs its own exceptions, so a bad file
 * leaves the canvas partly or wholly unchanged instead of throwing.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// 解读 3d人物 的 图片资源 Reader
/// </summary>
public class  Role_3d_Reader
{
    /// <summary>
    /// 读取 2d 人物数据
    /// </summary>
    public static void LoadRole2DData(string aFileName, TextAsset aAsset, byte[] aRawData)
    {
        // A null asset returns silently and leaves aRawData as it was.
        if (aAsset == null) return;
        try
        {
            using (var msReader = new MemoryStream( aAsset.bytes ))
            {
                using (var binReader = new BinaryReader( msReader ))
                {
                    LoadRole2DData( aFileName, new DataReader( binReader ), aRawData );
                }
            }
        }
        catch(Exception e)
        {
            Debug.LogError(string.Format("Role_3d_Reader LoadRole2DData \"{0}\" Fail !! Exception : {1}", aFileName, e.Message));
        }
    }

    /// <summary>
    /// Blends picdata over aRawData in place. aRawData must hold aSrcWidth*aSrcHeight pixels of 4
    /// bytes each, and picture row i lands on canvas row OffsetY+i.
    /// </summary>
    private static void SetRawData(byte[] aRawData, ref sPicFileHeader aPicHeader, int aPicX, int aPicY, int aSrcWidth, int aSrcHeight, bool b2DRole = false)
    {
        int     i, j, dst1, dst2, OffsetX, OffsetY, Idx, srcRow, picRow;

        // src
        int cByteNum = 4;                       // 一个像素，多少个byte组成
        int src_line = aSrcWidth * cByteNum;        // 一行有多少个byte

        if (b2DRole)
        {
            // 这里得到的起始边界，换成位图中左小角的坐标。
            OffsetY = aSrcHeight - aPicHeader.Height + (aPicHeader.Height - aPicY - aPicHeader.AddY - aPicHeader.YOffset - aPicHeader.NewHeight);
            // OffsetX is measured in bytes: aPicX 20, AddX 2 and XOffset 3 give 25 pixels, which
            // is 100 bytes.
            OffsetX = (aPicX + aPicHeader.AddX + aPicHeader.XOffset) * cByteNum;
        }
        else
        {
            // 这里得到的起始边界，换成位图中左小角的坐标。
            OffsetY = aSrcHeight - (aPicY + aPicHeader.AddY + aPicHeader.YOffset + aPicHeader.NewHeight);
            OffsetX = (aPicX + aPicHeader.AddX + aPicHeader.XOffset) * cByteNum;
        }
        
        try
        {
            // dst
            int dst = aPicHeader.NewWidth * cByteNum;       // 一行有多少个byte
            int currA1rgb;
            int currA2;
            var tA1 = 0;
            var tA2 = 0;
            for (i = 0; i < aPicHeader.NewHeight; i++)
            {
                srcRow = (OffsetY + i) * src_line + OffsetX;
                picRow = i * dst;
                for (j = 0; j < aPicHeader.NewWidth; j++)
                {
                    Idx = j * cByteNum;
                    if (b2DRole)
                    {
                        dst1 = srcRow + Idx;
                    }
                    else
                    {
                        dst1 = srcRow + Idx;
                    }
                    dst2 = picRow + Idx;

                    // 赋值 rgb
                    if (aPicHeader.picdata[dst2 + 3] <= 0) continue;

                    currA1rgb = aPicHeader.picdata[dst2 + 3];
                    currA2 = aRawData[dst1 + 3];
                    // Alpha values add and clamp at 255. Because tA2 is always at least the
                    // positive source alpha, the division below never divides by zero.
                    tA2 = currA1rgb + currA2;
                    if (tA2 > 255) { tA2 = 255; }
                    for (int k = 0; k < 3; k++)
                    {
                        // The source is weighted by its alpha and the canvas by the rest of tA2.
                        // Source alpha 128 over canvas alpha 200 gives tA2 255, so a source value
                        // of 255 over a canvas value of 0 gives (128*255+127*0)/255 = 128.
                        tA1 = (byte)((currA1rgb * aPicHeader.picdata[dst2 + k] + (tA2 - currA1rgb) * aRawData[dst1 + k]) / tA2);
                        aRawData[dst1 + k] = (byte)tA1;
                    }

                    // 赋值 alpha
                    aRawData[dst1 + 3] = (byte)tA2;
                }
            } // end j
        }
        catch (Exception e)
        {
            // An out-of-range index stops the blend here, and rows already written stay in place.
            Debug.LogError(string.Format("SetRawData \"{0}\" Fail !! Exception : {1}", aPicHeader.PicName, e.Message));
        }
    }

    private static void LoadRole2DData(string aFileName, DataReader aReader, byte[] aRawData)
    {
        bool blRev = false;
        int picNum = 1;
        int picDataLen = 0;
        

        sAnmHeader anm;
        anm = new sAnmHeader();

        try
        {
            // The same false flag is passed to every read below.
            anm.PosX = aReader.ReadInt32(blRev);
            anm.PosY = aReader.ReadInt32(blRev);
            anm.Interval = aReader.ReadUInt32(blRev);
            anm.FrameCount = aReader.ReadByte(blRev);
            // 必须是 0， 因为上下要 对称
            anm.Reserve1 = aReader.ReadSByte(blRev);
            // A nonzero Reserve1 is only logged, and parsing continues.
            if (anm.Reserve1 != 0)
            {
                Debug.LogError("Reserve1 too more, file:" + anm.Reserve1);
            }

            sPicFileHeader picHeader;
            picHeader = new sPicFileHeader();
            
            // 读取每帧数据
            for (int curFrame = 0; curFrame < anm.FrameCount; curFrame++)
            {
                // - num - 
                picNum = aReader.ReadByte(blRev);
                // - header (pic out data) -
                for (int curPic=0; curPic<picNum; curPic++)
                {
                    picHeader.PicName = aReader.ReadCharString(ManPicFileManager.PicFileHeader_PicName, blRev);
                    picHeader.XOffset = aReader.ReadInt32(blRev);
                    picHeader.YOffset = aReader.ReadInt32(blRev);
                    picHeader.Width = aReader.ReadUInt16(blRev);
                    picHeader.Height = aReader.ReadUInt16(blRev);
                    picHeader.SortAdd = aReader.ReadInt32(blRev);
                    picHeader.DrawFlag = aReader.ReadUInt32(blRev);
                    picHeader.ARGB = aReader.ReadInt32(blRev);
                    picHeader.Alpha = aReader.ReadByte(blRev);
                    picHeader.NewWidth = aReader.ReadUInt16(blRev);
                    picHeader.NewHeight = aReader.ReadUInt16(blRev);

                    // v1.25 v1.11 -----------------------------
                    picHeader.AddX = aReader.ReadUInt16(blRev);
                    picHeader.AddY = aReader.ReadUInt16(blRev);
                    
                    // - data -
                    picDataLen = picHeader.NewWidth * picHeader.NewHeight * 4;
                    picHeader.picdata = aReader.ReadBytes(picDataLen, blRev);
                    // The canvas dimensions come from the ManPicFileManager base role size, so
                    // aRawData must be that size.
                    SetRawData(aRawData, ref picHeader, anm.PosX, anm.PosY, ManPicFileManager.Base2DRoleWidth, ManPicFileManager.Base2DRoleHeight, true);

                    // Only the first picture of a frame is read and blended; the frame's remaining
                    // pictures are never consumed.
                    break;
                }

                // 单帧处理
                break;
            }
            
        }
        catch(Exception e)
        {
            // An error in a header or pixel read ends parsing, and anything already blended stays
            // in the canvas.
            Debug.LogError(string.Format("LoadRole2DData \"{0}\" Fail !! Exception : {1}", aFileName, e.Message));
        }
    }
}
