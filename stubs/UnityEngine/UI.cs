// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and InputField hold their
// values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }
}
