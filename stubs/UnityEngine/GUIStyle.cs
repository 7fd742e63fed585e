// Plain stand-in for the Unity engine (UnityEngine): GUIStyle, GUISkin and TextAnchor. Styles are kept, nothing is rendered.
namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        // A copy of the other style.
        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
        }

        public TextAnchor alignment { get; set; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle button { get; } = new GUIStyle();
        public GUIStyle window { get; } = new GUIStyle();
    }
}
