using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// A titled window whose screen holds the segments of inputs. With DisplayTextPrompt (the default) each
    /// input's tooltip is written under it as a prompt.
    /// </summary>
    public class ConsoleWindow
    {
        private readonly int _id;

        private readonly string _title;

        private readonly CentralRectangle _rect;

        internal ConsoleWindow(int id, string title, CentralRectangle rect)
        {
            _id = id;
            _title = title;
            _rect = rect;
        }

        public bool DisplayTextPrompt { get; set; } = true;

        public ConsoleScreen Screen { get; } = new ConsoleScreen();

        internal void OnGui()
        {
            GUI.Window(_id, _rect.Rect, DrawContents, _title);
        }

        private void DrawContents(int id)
        {
            Screen.OnGui(DisplayTextPrompt);
        }
    }
}
