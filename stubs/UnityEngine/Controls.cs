// Plain stand-in for the Unity engine (UnityEngine): what every IMGUI control does here — record "<kind>: <text>" and answer the frame's queued input. Nothing is rendered.
namespace UnityEngine
{
    /// <summary>
    /// An image with no text is recorded by its name, where Unity draws the image itself.
    /// </summary>
    internal static class Controls
    {
        // The text a control shows: its text, else its image's name.
        internal static string Text(GUIContent content) =>
            content is null ? "" : !string.IsNullOrEmpty(content.text) ? content.text : content.image != null ? content.image.name : "";

        internal static GUIContent Content(string text) => new GUIContent(text);

        // A label; the next text field after it takes text typed "after" it.
        internal static void Label(GUIContent content)
        {
            string text = Text(content);
            EngineFrame.Record("label", text);
            EngineFrame.NoteLabel(text);
        }

        internal static void Box(GUIContent content) => EngineFrame.Record("box", Text(content));

        // A title shown by a window, area or group, recorded only when there is one.
        internal static void Title(string kind, GUIContent content)
        {
            string text = Text(content);
            if (text.Length > 0)
            {
                EngineFrame.Record(kind, text);
            }
        }

        internal static bool Button(GUIContent content)
        {
            string text = Text(content);
            EngineFrame.Record("button", text);
            return EngineFrame.TakeClick(text);
        }

        // Recorded as it stands after this frame's click.
        internal static bool Toggle(bool value, GUIContent content)
        {
            string text = Text(content);
            if (EngineFrame.TakeClick(text))
            {
                value = !value;
            }
            EngineFrame.Record("toggle", (value ? "[x] " : "[ ] ") + text);
            return value;
        }

        // A text field (or area): recorded with the text it holds after this frame's typing.
        internal static string Field(string value)
        {
            if (EngineFrame.TakeTyping(out string typed))
            {
                value = typed;
            }
            EngineFrame.Record("field", value);
            return value;
        }
    }
}
