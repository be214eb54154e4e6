// Unity engine stand-in: UnityEngine.U2D.SpriteAtlas, a set of sprites found by name. In the
// stand-in's bundles an atlas is a ".spriteatlas" entry: a zip archive of PNG files, one sprite each,
// named by file name.
using System.Linq;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly Sprite[] sprites;

        internal SpriteAtlas(Sprite[] sprites) { this.sprites = sprites; }

        public int spriteCount { get { return sprites.Length; } }

        /// <summary>The sprite of that name, null when the atlas has none.</summary>
        public Sprite GetSprite(string name) { return sprites.FirstOrDefault(s => s.name == name); }

        /// <summary>Fills the array with the atlas's sprites; returns how many it put in.</summary>
        public int GetSprites(Sprite[] sprites)
        {
            int count = Mathf.Min(sprites.Length, this.sprites.Length);
            System.Array.Copy(this.sprites, sprites, count);
            return count;
        }
    }
}
