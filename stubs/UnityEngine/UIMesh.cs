// Unity engine stand-in: the UI mesh (UIVertex, VertexHelper) and BaseMeshEffect, the component
// that changes a graphic's mesh. Plain: a VertexHelper keeps its vertices and triangle indices.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount { get { return vertices.Count; } }

        public void Clear()
        {
            vertices.Clear();
            indices.Clear();
        }

        /// <summary>Adds the vertices and the triangles over them (indices into verts).</summary>
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            int first = vertices.Count;
            vertices.AddRange(verts);
            foreach (int i in indices) this.indices.Add(first + i);
        }

        /// <summary>The mesh as a triangle list: three vertices per triangle, in index order.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices) stream.Add(vertices[i]);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
