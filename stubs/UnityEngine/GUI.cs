// Plain stand-in for the Unity engine (UnityEngine): GUI, the fixed-position IMGUI controls; each records itself and answers queued input. Nothing is rendered.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin { get; } = new GUISkin();
        public static Color color { get; set; } = Color.white;

        // While false, controls are drawn but do not take clicks or typing.
        public static bool enabled { get; set; } = true;

        // Records the title, then draws the window's controls.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            EngineFrame.Record("window", Controls.Text(Controls.Content(text)));
            func(id);
            return clientRect;
        }
    }
}
