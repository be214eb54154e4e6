// Unity engine stand-in: UnityEngine.AI's navigation mesh building. Plain: NavMesh keeps the meshes
// added to it until they are removed; nothing walks on them.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshBuildSourceShape { Box = 2 }

    public struct NavMeshBuildSource
    {
        public NavMeshBuildSourceShape shape { get; set; }
        public Vector3 size { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public struct NavMeshBuildSettings
    {
        public bool overrideTileSize { get; set; }
        public int tileSize { get; set; }
        public float minRegionArea { get; set; }
        public float agentRadius { get; set; }
    }

    public class NavMeshData : Object
    {
    }

    public static class NavMeshBuilder
    {
        public static NavMeshData BuildNavMeshData(NavMeshBuildSettings buildSettings, List<NavMeshBuildSource> sources, Bounds localBounds, Vector3 position, Quaternion rotation)
        {
            return new NavMeshData();
        }
    }

    public struct NavMeshDataInstance
    {
        internal NavMeshData data;

        public bool valid { get { return data != null && NavMesh.added.Contains(data); } }

        public void Remove() { NavMesh.added.Remove(data); }
    }

    public static class NavMesh
    {
        internal static readonly List<NavMeshData> added = new List<NavMeshData>();

        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData, Vector3 position, Quaternion rotation)
        {
            added.Add(navMeshData);
            return new NavMeshDataInstance { data = navMeshData };
        }
    }
}
