// Plain stand-in for the Unity engine (UnityEngine): what every IMGUI control does here — record "<kind>: <text>" and answer the frame's queued input. Nothing is rendered.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    internal static class Controls
    {
        // The text a control shows: its text, else its image's name.
        internal static string Text(GUIContent content) =>
            content is null ? "" : !string.IsNullOrEmpty(content.text) ? content.text : content.image != null ? content.image.name : "";

        internal static GUIContent Content(string text) => new GUIContent(text);
        internal static GUIContent Content(Texture image) => new GUIContent(image);
        internal static GUIContent[] Contents(string[] texts) => texts.Select(t => new GUIContent(t)).ToArray();
        internal static GUIContent[] Contents(Texture[] images) => images.Select(i => new GUIContent(i)).ToArray();

        // A label; the next text field after it takes text typed "after" it.
        internal static void Label(GUIContent content)
        {
            string text = Text(content);
            EngineFrame.Record("label", text);
            EngineFrame.NoteLabel(text);
        }

        internal static void Box(GUIContent content) => EngineFrame.Record("box", Text(content));

        internal static void Texture(Texture image) => EngineFrame.Record("texture", image != null ? image.name : "");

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
            return Changed(EngineFrame.TakeClick(text));
        }

        // Recorded as it stands after this frame's click.
        internal static bool Toggle(bool value, GUIContent content)
        {
            string text = Text(content);
            if (Changed(EngineFrame.TakeClick(text)))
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
                Changed(typed != value);
                value = typed;
            }
            EngineFrame.Record("field", value);
            return value;
        }

        // One line per item; a click on an item's text selects it.
        internal static int Selection(int selected, GUIContent[] items)
        {
            string[] texts = items.Select(Text).ToArray();
            for (int i = 0; i < texts.Length; i++)
            {
                if (EngineFrame.TakeClick(texts[i]))
                {
                    Changed(i != selected);
                    selected = i;
                    break;
                }
            }
            for (int i = 0; i < texts.Length; i++)
            {
                EngineFrame.Record("selection", (i == selected ? "[x] " : "[ ] ") + texts[i]);
            }
            return selected;
        }

        // Held between its two ends, as in Unity.
        internal static float Slider(float value, float leftValue, float rightValue)
        {
            value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
            EngineFrame.Record("slider", value.ToString("0.###", CultureInfo.InvariantCulture));
            return value;
        }

        private static bool Changed(bool changed)
        {
            if (changed)
            {
                GUI.changed = true;
            }
            return changed;
        }
    }
}
