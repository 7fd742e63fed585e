// Plain stand-in for the Unity engine (UnityEngine): GUIContent, the text, image and tooltip of a control. Nothing is rendered.
namespace UnityEngine
{
    public class GUIContent
    {
        public GUIContent(string text)
        {
            this.text = text;
        }

        // There is no mouse, so the tooltip is never shown.
        public GUIContent(string text, string tooltip)
            : this(text)
        {
        }

        public GUIContent(string text, Texture image)
            : this(text)
        {
            this.image = image;
        }

        public string text { get; }
        public Texture image { get; }
    }
}
