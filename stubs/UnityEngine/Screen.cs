// Unity engine stand-in: the screen (its size is set by the host or a test) and ScreenCapture,
// which captures the stand-in's blank (opaque black) screen, as it renders nothing.
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class ScreenCapture
    {
        /// <summary>Writes a PNG of the screen; a relative file name is under persistentDataPath, as on a device.</summary>
        public static void CaptureScreenshot(string filename)
        {
            CaptureScreenshot(filename, 1);
        }

        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), CaptureScreenshotAsTexture(superSize).EncodeToPNG());
        }

        /// <summary>The screen as a texture, superSize times its size.</summary>
        public static Texture2D CaptureScreenshotAsTexture(int superSize)
        {
            int scale = superSize < 1 ? 1 : superSize;
            Texture2D texture = new Texture2D(Screen.width * scale, Screen.height * scale);
            Color32[] black = new Color32[texture.width * texture.height];
            for (int i = 0; i < black.Length; i++) black[i] = new Color32(0, 0, 0, 255);
            texture.SetPixels32(black);
            return texture;
        }
    }
}
