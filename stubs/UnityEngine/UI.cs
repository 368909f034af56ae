// Stand-in of Unity 5's UI components (not Unity's code): state only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
    }

    public class Slider : Selectable
    {
        float current;
        /// <summary>Clamped to the slider's range, 0 to 1.</summary>
        public float value
        {
            get { return current; }
            set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }
}
