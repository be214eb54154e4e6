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
        public string[] shaderKeywords { get; set; } = new string[0];
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        /// <summary>The renderer's material; the stand-in keeps one, shared or not.</summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }

        public Material[] sharedMaterials
        {
            get { return sharedMaterial == null ? new Material[0] : new[] { sharedMaterial }; }
            set { sharedMaterial = value.Length > 0 ? value[0] : null; }
        }

        /// <summary>The renderer's own copies: a shared material is first copied as "name (Instance)", as the engine does.</summary>
        public Material[] materials
        {
            get
            {
                if (sharedMaterial != null && !sharedMaterial.name.EndsWith(" (Instance)"))
                {
                    sharedMaterial = (Material)Instantiate(sharedMaterial);
                    sharedMaterial.name = sharedMaterial.name.Replace("(Clone)", " (Instance)");
                }
                return sharedMaterials;
            }
        }
    }

    public enum SpriteDrawMode { Simple }

    public class SpriteRenderer : Renderer
    {
        public SpriteRenderer() { sharedMaterial = new Material(Shader.Find("Sprites/Default")); }

        public Sprite sprite { get; set; }
        public SpriteDrawMode drawMode { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Sorts a renderer and its children as one group; a property holder.</summary>
    public class SortingGroup : Behaviour
    {
    }
}
