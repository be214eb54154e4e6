// Unity engine stand-in: Texture, Texture2D and Sprite. A Texture2D keeps its pixels (bottom row
// first, as Unity's); LoadImage and EncodeToPNG/EncodeToJPG hand on to StbImageSharp and
// StbImageWriteSharp. A Sprite keeps its texture, rectangle, pivot and mesh (a quad over its
// rectangle, or the polygon OverrideGeometry gives it).
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, RGBA4444 = 13 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Reinitialize(width, height);
        }

        public TextureFormat format { get; private set; }

        void Reinitialize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color32[w * h];
        }

        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, colors.Length);
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        /// <summary>The colour at (u, v) of 0..1 across the texture, blended from the four nearest pixels.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
            float tx = x - x0, ty = y - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            for (int i = 0; i < colors.Length; i++) pixels[i] = colors[i];
        }

        /// <summary>Takes RGBA32 bytes, bottom row first, as Unity's raw data; too few bytes throw.</summary>
        public void LoadRawTextureData(byte[] data)
        {
            if (data.Length < pixels.Length * 4) throw new UnityException("LoadRawTextureData: not enough data provided (will result in overread).");
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(data[i * 4], data[i * 4 + 1], data[i * 4 + 2], data[i * 4 + 3]);
        }

        /// <summary>A new size; the pixels start transparent, as the engine leaves them undefined.</summary>
        public bool Resize(int width, int height)
        {
            Reinitialize(width, height);
            return true;
        }

        /// <summary>Reads the screen into the texture at (destX, destY): the stand-in's screen is blank black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, Color.black);
        }

        public void Apply() { }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }

        public void Compress(bool highQuality) { }

        /// <summary>Replaces the size and pixels with those of a PNG or JPG; false when the bytes are neither.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image;
            try { image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            Reinitialize(image.Width, image.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            return true;
        }

        byte[] TopRowFirst()
        {
            byte[] data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    int i = ((height - 1 - y) * width + x) * 4;
                    data[i] = c.r; data[i + 1] = c.g; data[i + 2] = c.b; data[i + 3] = c.a;
                }
            return data;
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream ms = new MemoryStream();
            new ImageWriter().WritePng(TopRowFirst(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }

        public byte[] EncodeToJPG(int quality = 75)
        {
            MemoryStream ms = new MemoryStream();
            new ImageWriter().WriteJpg(TopRowFirst(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
            return ms.ToArray();
        }
    }

    public enum SpriteMeshType { FullRect, Tight }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds { get; private set; }
        public Vector2[] vertices { get; private set; }
        public ushort[] triangles { get; private set; }
        public Vector2[] uv { get; private set; }

        /// <summary>Gives the sprite a polygon mesh: vertices in pixels from the rectangle's bottom-left corner.</summary>
        public void OverrideGeometry(Vector2[] vertices, ushort[] triangles)
        {
            this.vertices = new Vector2[vertices.Length];
            uv = new Vector2[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                this.vertices[i] = (vertices[i] - pivot) / pixelsPerUnit;
                uv[i] = texture == null ? Vector2.zero : new Vector2((rect.x + vertices[i].x) / texture.width, (rect.y + vertices[i].y) / texture.height);
            }
            this.triangles = (ushort[])triangles.Clone();
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight)
        {
            Sprite sprite = new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : "",
            };
            Vector2 size = rect.size / pixelsPerUnit;
            sprite.bounds = new Bounds(size * 0.5f - sprite.pivot / pixelsPerUnit, size);
            sprite.OverrideGeometry(new[] { Vector2.zero, new Vector2(0, rect.height), rect.size, new Vector2(rect.width, 0) }, new ushort[] { 0, 1, 2, 2, 3, 0 });
            return sprite;
        }
    }
}
