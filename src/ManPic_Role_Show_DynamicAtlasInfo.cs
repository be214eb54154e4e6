using UnityEngine;

public partial class ManPic_Role_Show
{
    public partial class DynamicAtlasInfo
    {
        /// <summary>
        /// The smallest rectangle holding every pixel of aTexture that is not fully transparent, and
        /// the pivot (as a share of that rectangle) at the texture's top-left corner, so that a
        /// sprite of the rectangle stands where the whole frame stands with pivot (0, 1). A blank
        /// texture gives its bottom-left pixel.
        /// </summary>
        static void GetNontransparentRect(Texture2D aTexture, out Rect aRect, out Vector2 aPivot)
        {
            Color32[] pixels = aTexture.GetPixels32();
            int width = aTexture.width;
            int height = aTexture.height;
            int xMin = width, yMin = height, xMax = -1, yMax = -1;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (pixels[y * width + x].a == 0)
                    {
                        continue;
                    }
                    xMin = Mathf.Min(xMin, x);
                    xMax = Mathf.Max(xMax, x);
                    yMin = Mathf.Min(yMin, y);
                    yMax = Mathf.Max(yMax, y);
                }
            }
            if (xMax < 0)
            {
                xMin = yMin = xMax = yMax = 0;
            }
            aRect = new Rect(xMin, yMin, xMax - xMin + 1, yMax - yMin + 1);
            aPivot = new Vector2(-xMin / aRect.width, (height - yMin) / aRect.height);
        }
    }
}
