// Unity engine stand-in: UnityEngine.UI graphics. Property holders: they draw nothing; a graphic
// with raycastTarget set is what EventSystem.RaycastAll finds under a point.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced }

        Sprite overrideSpriteValue;

        public Sprite sprite { get; set; }
        public Type type { get; set; }

        /// <summary>The sprite shown: the override when one is set, else sprite.</summary>
        public Sprite overrideSprite { get { return overrideSpriteValue != null ? overrideSpriteValue : sprite; } set { overrideSpriteValue = value; } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }
}

namespace UnityEngine
{
    public class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
    }
}

namespace UnityEngine.UI
{
    /// <summary>A toggle; setting isOn tells the listeners when it changes.</summary>
    public class Toggle : UIBehaviour
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }

        bool value;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return value; }
            set { if (this.value != value) { this.value = value; onValueChanged.Invoke(value); } }
        }
    }

    /// <summary>A slider; setting value tells the listeners when it changes.</summary>
    public class Slider : UIBehaviour
    {
        public class SliderEvent : Events.UnityEvent<float> { }

        float current;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return current; }
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }

    /// <summary>A dropdown; a property holder.</summary>
    public class Dropdown : UIBehaviour
    {
        public void AddOptions(System.Collections.Generic.List<string> options) { }
    }
}
