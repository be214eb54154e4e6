using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map's background picture, cut into square pieces of m_PieceSize map pixels, named
/// "{MapId}_{column}_{row}" in the map's bundle (map/map_{MapId}). Only the pieces around the view
/// (one piece more on each side) are loaded, through CGResource as the map elements load theirs;
/// each is shown by a SpriteRenderer at its place, behind the elements. Pieces that leave the view
/// are hidden and come back without a new load.
/// </summary>
public class MapWallPaper : MonoBehaviour
{
    const string cPieceName = "{0}_{1}_{2}";

    int m_PieceSize;
    float m_Half_View_Width;
    float m_Half_View_Height;
    sMapData m_Map;
    Action m_LoadCallback;
    int m_LoadCount = 0;
    GameObject m_PiecePool;
    Dictionary<string, SpriteRenderer> m_Pieces = new Dictionary<string, SpriteRenderer>();

    /// <summary> aPieceSize in map pixels; the half view in world units </summary>
    public void Initialize(int aPieceSize, float aHalf_View_Width, float aHalf_View_Height)
    {
        m_PieceSize = aPieceSize;
        m_Half_View_Width = aHalf_View_Width;
        m_Half_View_Height = aHalf_View_Height;
        if (m_PiecePool == null)
        {
            m_PiecePool = new GameObject("MapWallPaper_Pool");
            m_PiecePool.layer = gameObject.layer;
            m_PiecePool.transform.SetParent(transform);
        }
    }

    /// <summary>
    /// Drops the last map's pieces and loads the new map's pieces around the view; aCallback is
    /// called once, when they are all in (at once when there are none to load).
    /// </summary>
    public void LoadMapWallPaper(sMapData aMap, Action aCallback)
    {
        foreach (SpriteRenderer piece in m_Pieces.Values)
        {
            Destroy(piece.gameObject);
        }
        m_Pieces.Clear();
        m_Map = aMap;
        m_LoadCallback = aCallback;
        m_LoadCount = 0;
        LoadPiecesInView();
        CheckLoadOver();
    }

    /// <summary> Follows the camera: shows the pieces around the view, loading the new ones </summary>
    public void MapWallPaper_Update()
    {
        if (m_Map.MapId == null)
        {
            return;
        }
        LoadPiecesInView();
    }

    void LoadPiecesInView()
    {
        Vector3 aCameraPos = MapManager.instance.MainCamera.transform.position;
        float fPieceSize = m_PieceSize * MapManager.cMapRatio;
        int nColMin = Mathf.Max(0, Mathf.FloorToInt((aCameraPos.x - m_Half_View_Width) / fPieceSize) - 1);
        int nColMax = Mathf.Min((m_Map.Width - 1) / m_PieceSize, Mathf.FloorToInt((aCameraPos.x + m_Half_View_Width) / fPieceSize) + 1);
        int nRowMin = Mathf.Max(0, Mathf.FloorToInt((-aCameraPos.y - m_Half_View_Height) / fPieceSize) - 1);
        int nRowMax = Mathf.Min((m_Map.Height - 1) / m_PieceSize, Mathf.FloorToInt((-aCameraPos.y + m_Half_View_Height) / fPieceSize) + 1);

        foreach (KeyValuePair<string, SpriteRenderer> piece in m_Pieces)
        {
            string[] aPlace = piece.Key.Split('_');
            int nCol = int.Parse(aPlace[aPlace.Length - 2]);
            int nRow = int.Parse(aPlace[aPlace.Length - 1]);
            piece.Value.gameObject.SetActive(nCol >= nColMin && nCol <= nColMax && nRow >= nRowMin && nRow <= nRowMax);
        }

        var _ab = RMSGlobal.GetMapABDir(string.Format(MapManager.cMapEleAssetName, m_Map.MapId));
        for (int nRow = nRowMin; nRow <= nRowMax; nRow++)
        {
            for (int nCol = nColMin; nCol <= nColMax; nCol++)
            {
                string aName = string.Format(cPieceName, m_Map.MapId, nCol, nRow);
                if (m_Pieces.ContainsKey(aName))
                {
                    continue;
                }
                SpriteRenderer aPiece = new GameObject(aName).AddComponent<SpriteRenderer>();
                aPiece.gameObject.layer = gameObject.layer;
                aPiece.transform.SetParent(m_PiecePool.transform);
                m_Pieces.Add(aName, aPiece);
                m_LoadCount++;
                CGResource.LoadResByAB(aName, MapManager.GetMapLoackName, _ab, LoadPieceCallBack, m_Map.MapId, nCol, nRow);
            }
        }
    }

    void LoadPieceCallBack(string assetName, UnityEngine.Object asset, params object[] args)
    {
        // A piece of a map left before it came in is not counted.
        SpriteRenderer aPiece;
        if ((string)args[0] != m_Map.MapId || !m_Pieces.TryGetValue(assetName, out aPiece))
        {
            return;
        }
        Sprite aSprite = asset as Sprite;
        if (aSprite != null)
        {
            // The piece's top-left corner is at its column and row; the sprite is centred.
            float fPosX = ((int)args[1] * m_PieceSize + aSprite.rect.width * 0.5f) * MapManager.cMapRatio;
            float fPosY = -((int)args[2] * m_PieceSize + aSprite.rect.height * 0.5f) * MapManager.cMapRatio;
            aPiece.sprite = aSprite;
            aPiece.transform.SetPositionAndRotation(new Vector3(fPosX, fPosY, MapManager.cFlt_MaP_Base_Z), aPiece.transform.rotation);
        }
        m_LoadCount--;
        CheckLoadOver();
    }

    void CheckLoadOver()
    {
        if (m_LoadCount > 0 || m_LoadCallback == null)
        {
            return;
        }
        Action aCallback = m_LoadCallback;
        m_LoadCallback = null;
        aCallback();
    }

    void OnDestroy()
    {
        Destroy(m_PiecePool);
    }
}
