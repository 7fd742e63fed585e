// Plain stand-in for the Unity engine (UnityEngine): Event and EventType. Each frame's GUI pass is one repaint event; there is no mouse or keyboard.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        Used = 12
    }

    public class Event
    {
        // The event being handled: set by EngineFrame.RunFrame for its GUI pass.
        public static Event current { get; internal set; } = new Event();

        public EventType type { get; set; } = EventType.Repaint;
        public Vector2 mousePosition { get; set; }

        public void Use() => type = EventType.Used;
    }
}
