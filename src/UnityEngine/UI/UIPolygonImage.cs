/*
 * Replaces the quad of a Simple Image with the sprite's own mesh, so only the sprite's polygon is
 * drawn. It acts only on a four-vertex mesh and when the displayed sprite has more than the two
 * triangles of a plain quad. Sprite vertices are normalized to the sprite bounds and mapped into
 * the rect's corners, keeping the sprite's UVs and the image colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/UIPolygonImage", 16)]
	[RequireComponent(typeof(Image))]
	public class UIPolygonImage : BaseMeshEffect
	{
        private RectTransform rectTransform;

        private Image image;

        /// <summary>
        /// Static scratch buffers shared by every instance and overwritten on each call.
        /// </summary>
        private static Vector3[] fourCorners = new Vector3[4];

        private static UIVertex vertice = default(UIVertex);

        protected UIPolygonImage()
        { }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!this.isActiveAndEnabled) { return; }

            if (this.rectTransform == null)
            {
                this.rectTransform = GetComponent<RectTransform>();
            }
            if (this.image == null)
            {
                this.image = GetComponent<Image>();
            }

            if (this.image.type != Image.Type.Simple) { return; }
            var overSprite = this.image.overrideSprite;
            if (overSprite == null || overSprite.triangles.Length == 6) { return; }
            if (vh.currentVertCount != 4) { return; }

            this.rectTransform.GetLocalCorners(fourCorners);

            var vertexCount = overSprite.vertices.Length;
            var vertices = new List<UIVertex>(vertexCount);

            var origon = (Vector2)overSprite.bounds.center;
            // Example: bounds centred at (0,0) with size (2,4) map a vertex at (1,-2) to x = 1 and
            // y = 0, the right and bottom edges of the rect.
            var scaler = new Vector2(1 / overSprite.bounds.size.x, 1 / overSprite.bounds.size.y);

            for (var i = 0; i < vertexCount; i++)
            {
                var x = (overSprite.vertices[i].x - origon.x) * scaler.x + 0.5f;
                var y = (overSprite.vertices[i].y - origon.y) * scaler.y + 0.5f;

                // GetLocalCorners puts the bottom-left corner at index 0 and the top-right at
                // index 2.
                vertice.position = new Vector2(
                    Mathf.Lerp(fourCorners[0].x, fourCorners[2].x, x),
                    Mathf.Lerp(fourCorners[0].y, fourCorners[2].y, y)
                );
                vertice.color = this.image.color;
                vertice.uv0 = overSprite.uv[i];

                vertices.Add(vertice);
            }

            var triCount = overSprite.triangles.Length;
            var triangles = new List<int>(triCount);

            // Indices are copied unchanged, since the new vertices keep the sprite's vertex order.
            for (var i = 0; i < triCount; i++)
            {
                triangles.Add(overSprite.triangles[i]);
            }

            vh.Clear();
            vh.AddUIVertexStream(vertices, triangles);
        }
    }
}
