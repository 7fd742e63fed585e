// Plain stand-in for the Unity engine (UnityEngine): GUI, the fixed-position IMGUI controls; each records itself and answers queued input. Nothing is rendered.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin { get; set; } = new GUISkin { name = "default" };
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;

        // While false, controls are drawn but do not take clicks or typing.
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }

        // Set when a control's value changed through this frame's input.
        public static bool changed { get; set; }

        // There is no mouse, so no tooltip is ever under it; settable as in Unity.
        public static string tooltip { get; set; } = "";

        public static void Label(Rect position, string text) => Controls.Label(Controls.Content(text));
        public static void Label(Rect position, string text, GUIStyle style) => Controls.Label(Controls.Content(text));
        public static void Label(Rect position, GUIContent content) => Controls.Label(content);
        public static void Label(Rect position, GUIContent content, GUIStyle style) => Controls.Label(content);
        public static void Label(Rect position, Texture image) => Controls.Texture(image);
        public static void Label(Rect position, Texture image, GUIStyle style) => Controls.Texture(image);

        public static bool Button(Rect position, string text) => Controls.Button(Controls.Content(text));
        public static bool Button(Rect position, string text, GUIStyle style) => Controls.Button(Controls.Content(text));
        public static bool Button(Rect position, GUIContent content) => Controls.Button(content);
        public static bool Button(Rect position, GUIContent content, GUIStyle style) => Controls.Button(content);
        public static bool Button(Rect position, Texture image) => Controls.Button(Controls.Content(image));
        public static bool Button(Rect position, Texture image, GUIStyle style) => Controls.Button(Controls.Content(image));

        public static void Box(Rect position, string text) => Controls.Box(Controls.Content(text));
        public static void Box(Rect position, string text, GUIStyle style) => Controls.Box(Controls.Content(text));
        public static void Box(Rect position, GUIContent content) => Controls.Box(content);
        public static void Box(Rect position, GUIContent content, GUIStyle style) => Controls.Box(content);
        public static void Box(Rect position, Texture image) => Controls.Box(Controls.Content(image));
        public static void Box(Rect position, Texture image, GUIStyle style) => Controls.Box(Controls.Content(image));

        public static bool Toggle(Rect position, bool value, string text) => Controls.Toggle(value, Controls.Content(text));
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Controls.Toggle(value, Controls.Content(text));
        public static bool Toggle(Rect position, bool value, GUIContent content) => Controls.Toggle(value, content);
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) => Controls.Toggle(value, content);
        public static bool Toggle(Rect position, bool value, Texture image) => Controls.Toggle(value, Controls.Content(image));
        public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) => Controls.Toggle(value, Controls.Content(image));

        public static string TextField(Rect position, string text) => Controls.Field(text);
        public static string TextField(Rect position, string text, GUIStyle style) => Controls.Field(text);
        public static string TextArea(Rect position, string text) => Controls.Field(text);
        public static string TextArea(Rect position, string text, GUIStyle style) => Controls.Field(text);

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int SelectionGrid(Rect position, int selected, GUIContent[] content, int xCount) =>
            Controls.Selection(selected, content);
        public static int SelectionGrid(Rect position, int selected, GUIContent[] content, int xCount, GUIStyle style) =>
            Controls.Selection(selected, content);
        public static int Toolbar(Rect position, int selected, string[] texts) => Controls.Selection(selected, Controls.Contents(texts));
        public static int Toolbar(Rect position, int selected, string[] texts, GUIStyle style) =>
            Controls.Selection(selected, Controls.Contents(texts));
        public static int Toolbar(Rect position, int selected, GUIContent[] contents) => Controls.Selection(selected, contents);
        public static int Toolbar(Rect position, int selected, GUIContent[] contents, GUIStyle style) => Controls.Selection(selected, contents);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
            Controls.Slider(value, leftValue, rightValue);

        public static void DrawTexture(Rect position, Texture image) => Controls.Texture(image);

        // Records the title, then draws the window's controls.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) =>
            Window(id, clientRect, func, Controls.Content(text));
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) =>
            Window(id, clientRect, func, Controls.Content(text));
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) =>
            Window(id, clientRect, func, content);

        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content)
        {
            EngineFrame.Record("window", Controls.Text(content));
            func(id);
            return clientRect;
        }

        // There is no mouse to drag a window with.
        public static void DragWindow()
        {
        }

        public static void DragWindow(Rect position)
        {
        }

        // Groups only place controls; nothing is placed here.
        public static void BeginGroup(Rect position)
        {
        }

        public static void EndGroup()
        {
        }
    }
}
