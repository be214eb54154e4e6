using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A role's walk. FindingPath finds a path over the map's block grid (MapManager.IsBlock), moving to
/// the eight neighbours but never past the corner of a blocked cell, and keeps the cells where the
/// path turns, and its last cell, as waypoints (world positions of the cells' centres). Waypoints can
/// also be added one by one (moves the server sends). NextMovePos hands them out in order, then
/// Vector3.zero.
/// </summary>
public class Role_MoveController
{
    const int cStraightCost = 10;
    const int cDiagonalCost = 14;
    static readonly int[] cStepX = { 0, 1, 1, 1, 0, -1, -1, -1 };
    static readonly int[] cStepY = { -1, -1, 0, 1, 1, 1, 0, -1 };

    List<Vector3> m_Path = new List<Vector3>();
    int m_MoveIdx = 0;
    Vector3 m_FindPathGoal = Vector3.zero;

    /// <summary>
    /// Replaces the path with one from aFrom to aTo (block cells); false, leaving the path as it was,
    /// when aTo is blocked or cannot be reached. aMapHeight is the map's height in pixels, as the
    /// callers give it; the grid's size comes from MapManager's map.
    /// </summary>
    public bool FindingPath(sMapPos aFrom, sMapPos aTo, int aMapHeight)
    {
        MapManager map = MapManager.instance;
        if (map.IsBlock(aTo.x, aTo.y))
        {
            return false;
        }
        int width = map.NowMap.Block_W;
        int height = map.NowMap.Block_H;
        int start = aFrom.y * width + aFrom.x;
        int goal = aTo.y * width + aTo.x;
        if (aFrom.x < 0 || aFrom.y < 0 || aFrom.x >= width || aFrom.y >= height)
        {
            return false;
        }

        int[] cost = new int[width * height];
        int[] from = new int[width * height];
        bool[] closed = new bool[width * height];
        for (int i = 0; i < cost.Length; i++)
        {
            cost[i] = int.MaxValue;
        }
        PriorityQueue<int, int> open = new PriorityQueue<int, int>();
        cost[start] = 0;
        from[start] = -1;
        open.Enqueue(start, Estimate(aFrom.x, aFrom.y, aTo.x, aTo.y));
        while (open.Count > 0)
        {
            int cell = open.Dequeue();
            if (cell == goal)
            {
                break;
            }
            if (closed[cell])
            {
                continue;
            }
            closed[cell] = true;
            int x = cell % width;
            int y = cell / width;
            for (int d = 0; d < cStepX.Length; d++)
            {
                int nx = x + cStepX[d];
                int ny = y + cStepY[d];
                if (map.IsBlock(nx, ny))
                {
                    continue;
                }
                bool diagonal = cStepX[d] != 0 && cStepY[d] != 0;
                if (diagonal && (map.IsBlock(nx, y) || map.IsBlock(x, ny)))
                {
                    continue;
                }
                int next = ny * width + nx;
                int nextCost = cost[cell] + (diagonal ? cDiagonalCost : cStraightCost);
                if (nextCost < cost[next])
                {
                    cost[next] = nextCost;
                    from[next] = cell;
                    open.Enqueue(next, nextCost + Estimate(nx, ny, aTo.x, aTo.y));
                }
            }
        }
        if (cost[goal] == int.MaxValue)
        {
            return false;
        }

        List<int> cells = new List<int>();
        for (int cell = goal; cell != start; cell = from[cell])
        {
            cells.Add(cell);
        }
        cells.Add(start);
        cells.Reverse();

        m_Path.Clear();
        m_MoveIdx = 0;
        for (int i = 1; i < cells.Count; i++)
        {
            bool last = i == cells.Count - 1;
            if (last || cells[i] - cells[i - 1] != cells[i + 1] - cells[i])
            {
                m_Path.Add(MapManager.MapGridToWorld(cells[i] % width, cells[i] / width));
            }
        }
        if (m_Path.Count == 0)
        {
            m_Path.Add(MapManager.MapGridToWorld(aTo.x, aTo.y));
        }
        m_FindPathGoal = MapManager.MapGridToWorld(aTo.x, aTo.y);
        return true;
    }

    /// <summary> Octile distance, in the step costs' units </summary>
    static int Estimate(int ax, int ay, int bx, int by)
    {
        int dx = Mathf.Abs(ax - bx);
        int dy = Mathf.Abs(ay - by);
        return cStraightCost * Mathf.Max(dx, dy) + (cDiagonalCost - cStraightCost) * Mathf.Min(dx, dy);
    }

    /// <summary> The next waypoint, or Vector3.zero when the path is done </summary>
    public Vector3 NextMovePos()
    {
        if (m_MoveIdx >= m_Path.Count)
        {
            return Vector3.zero;
        }
        return m_Path[m_MoveIdx++];
    }

    public void AddMovePos(Vector3 aPos)
    {
        m_Path.Add(aPos);
    }

    /// <summary> Empties the path </summary>
    public void ResetMoveCount()
    {
        m_Path.Clear();
        m_MoveIdx = 0;
    }

    /// <summary> World centre of the last path's goal cell </summary>
    public Vector3 GetFindPathGoal()
    {
        return m_FindPathGoal;
    }

    public int GetMovePathCount()
    {
        return m_Path.Count;
    }

    /// <summary> How many waypoints have been handed out </summary>
    public int GetMovePathNow()
    {
        return m_MoveIdx;
    }

    /// <summary> The waypoint at index, or Vector3.zero </summary>
    public Vector3 GetMovePath(int index)
    {
        if (index < 0 || index >= m_Path.Count)
        {
            return Vector3.zero;
        }
        return m_Path[index];
    }

    public Vector3[] GetPath()
    {
        return m_Path.ToArray();
    }
}
