using UnityEngine;

/// <summary>
/// Rooms laid over the map grid. Nothing in the project opens a room, so it holds none and takes no
/// pointer event: every event goes on to the map's own handlers.
/// </summary>
public class RoomManager : MonoBehaviour
{
    public enum PointerEvent
    {
        Down,
        Up,
        Drag,
        Click,
    }

    /// <summary> Side of one obstacle cell, in map pixels </summary>
    public int ObstacleSideLength { get; set; }

    /// <summary> True when an open room took the event </summary>
    public bool OnMouseEvent(PointerEvent aEvent)
    {
        return false;
    }
}
