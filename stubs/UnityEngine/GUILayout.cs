// Plain stand-in for the Unity engine (UnityEngine): GUILayout and GUILayoutOption, the auto-laid-out IMGUI controls; each records itself and answers queued input. Nothing is rendered.
namespace UnityEngine
{
    // A size request for a laid-out control (not kept: nothing is laid out).
    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();

        public static void Label(string text, params GUILayoutOption[] options) => Controls.Label(Controls.Content(text));
        public static void Label(GUIContent content, params GUILayoutOption[] options) => Controls.Label(content);

        public static bool Button(string text, params GUILayoutOption[] options) => Controls.Button(Controls.Content(text));
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Button(Controls.Content(text));
        public static bool Button(GUIContent content, params GUILayoutOption[] options) => Controls.Button(content);
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Button(content);

        public static void Box(string text, params GUILayoutOption[] options) => Controls.Box(Controls.Content(text));
        public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Box(content);

        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) => Controls.Toggle(value, content);

        public static string TextField(string text, params GUILayoutOption[] options) => Controls.Field(text);
        public static string TextArea(string text, params GUILayoutOption[] options) => Controls.Field(text);

        // Spacing and grouping only place controls; nothing is placed here. A group's title is recorded as "area".
        public static void Space(float pixels)
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Title("area", Controls.Content(text));

        public static void EndVertical()
        {
        }

        public static void BeginArea(Rect screenRect, GUIStyle style)
        {
        }

        public static void BeginArea(Rect screenRect, string text, GUIStyle style) => Controls.Title("area", Controls.Content(text));
        public static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style) => Controls.Title("area", content);

        public static void EndArea()
        {
        }

        // There is no mouse wheel: the scroll position stays where it is.
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;

        public static void EndScrollView()
        {
        }
    }
}
