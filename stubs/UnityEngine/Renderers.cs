// Unity engine stand-in: renderers, materials and shaders. Property holders: they draw nothing.
// A new SpriteRenderer has the default sprite material, as in the engine.
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>The shader of that name (the stand-in has every shader it is asked for).</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Shader shader { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        /// <summary>The renderer's material; the stand-in keeps one, shared or not.</summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class SpriteRenderer : Renderer
    {
        public SpriteRenderer() { sharedMaterial = new Material(Shader.Find("Sprites/Default")); }

        public Sprite sprite { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Color color { get; set; } = Color.white;
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Sorts a renderer and its children as one group; a property holder.</summary>
    public class SortingGroup : Behaviour
    {
    }
}
