// Unity engine stand-in: Input. The pointer's place is set by the host or a test, as a device would.
namespace UnityEngine
{
    public static class Input
    {
        /// <summary>The pointer in screen pixels (z 0).</summary>
        public static Vector3 mousePosition { get; set; }
    }
}
