// Plain stand-in for the Unity engine (UnityEngine): GUILayout and GUILayoutOption, the auto-laid-out IMGUI controls; each records itself and answers queued input. Nothing is rendered.
namespace UnityEngine
{
    // A size request for a laid-out control (kept, not used: nothing is laid out).
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption(string kind, float value)
        {
            Kind = kind;
            Value = value;
        }

        internal string Kind { get; }
        internal float Value { get; }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption("Width", width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption("Height", height);
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption("MinWidth", minWidth);
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption("MaxWidth", maxWidth);
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption("MinHeight", minHeight);
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption("MaxHeight", maxHeight);
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption("ExpandWidth", expand ? 1f : 0f);
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption("ExpandHeight", expand ? 1f : 0f);

        public static void Label(string text, params GUILayoutOption[] options) => Controls.Label(Controls.Content(text));
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Label(Controls.Content(text));
        public static void Label(GUIContent content, params GUILayoutOption[] options) => Controls.Label(content);
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Label(content);
        public static void Label(Texture image, params GUILayoutOption[] options) => Controls.Texture(image);
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) => Controls.Texture(image);

        public static bool Button(string text, params GUILayoutOption[] options) => Controls.Button(Controls.Content(text));
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Button(Controls.Content(text));
        public static bool Button(GUIContent content, params GUILayoutOption[] options) => Controls.Button(content);
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Button(content);
        public static bool Button(Texture image, params GUILayoutOption[] options) => Controls.Button(Controls.Content(image));
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) => Controls.Button(Controls.Content(image));

        public static void Box(string text, params GUILayoutOption[] options) => Controls.Box(Controls.Content(text));
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Box(Controls.Content(text));
        public static void Box(GUIContent content, params GUILayoutOption[] options) => Controls.Box(content);
        public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Box(content);
        public static void Box(Texture image, params GUILayoutOption[] options) => Controls.Box(Controls.Content(image));
        public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) => Controls.Box(Controls.Content(image));

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => Controls.Toggle(value, Controls.Content(text));
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Toggle(value, Controls.Content(text));
        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) => Controls.Toggle(value, content);
        public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Toggle(value, content);
        public static bool Toggle(bool value, Texture image, params GUILayoutOption[] options) => Controls.Toggle(value, Controls.Content(image));
        public static bool Toggle(bool value, Texture image, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Toggle(value, Controls.Content(image));

        public static string TextField(string text, params GUILayoutOption[] options) => Controls.Field(text);
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Field(text);
        public static string TextArea(string text, params GUILayoutOption[] options) => Controls.Field(text);
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Field(text);

        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int SelectionGrid(int selected, GUIContent[] content, int xCount, params GUILayoutOption[] options) =>
            Controls.Selection(selected, content);
        public static int SelectionGrid(int selected, GUIContent[] content, int xCount, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, content);
        public static int SelectionGrid(int selected, Texture[] images, int xCount, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(images));
        public static int SelectionGrid(int selected, Texture[] images, int xCount, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(images));

        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int Toolbar(int selected, string[] texts, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int Toolbar(int selected, GUIContent[] contents, params GUILayoutOption[] options) => Controls.Selection(selected, contents);
        public static int Toolbar(int selected, GUIContent[] contents, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, contents);
        public static int Toolbar(int selected, Texture[] images, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(images));
        public static int Toolbar(int selected, Texture[] images, GUIStyle style, params GUILayoutOption[] options) =>
            Controls.Selection(selected, Controls.Contents(images));

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) =>
            Controls.Slider(value, leftValue, rightValue);

        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) =>
            GUI.Window(id, screenRect, func, text);
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Window(id, screenRect, func, text);
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, GUIContent content, params GUILayoutOption[] options) =>
            GUI.Window(id, screenRect, func, content);
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, GUIContent content, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Window(id, screenRect, func, content);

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

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Title("area", Controls.Content(text));
        public static void BeginHorizontal(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Title("area", content);

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) => Controls.Title("area", Controls.Content(text));
        public static void BeginVertical(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Controls.Title("area", content);

        public static void EndVertical()
        {
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void BeginArea(Rect screenRect, GUIStyle style)
        {
        }

        public static void BeginArea(Rect screenRect, string text) => Controls.Title("area", Controls.Content(text));
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) => Controls.Title("area", Controls.Content(text));
        public static void BeginArea(Rect screenRect, GUIContent content) => Controls.Title("area", content);
        public static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style) => Controls.Title("area", content);

        public static void EndArea()
        {
        }

        // There is no mouse wheel: the scroll position stays where it is.
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) => scrollPosition;
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) =>
            scrollPosition;

        public static void EndScrollView()
        {
        }
    }
}
