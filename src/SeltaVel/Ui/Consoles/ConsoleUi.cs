using SeltaVel.Ui.Displayer.Types;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// A GUI on one object (the focus) drawn as a console window, which the subclass builds each time the GUI opens.
    /// </summary>
    public abstract class ConsoleUi<T> : GuiBase
    {
        protected T _focus;

        private ConsoleWindow _window;

        protected ConsoleUi(T focus)
        {
            _focus = focus;
        }

        protected abstract ConsoleWindow BuildInterface(string suggestedName = "");

        protected ConsoleWindow NewWindow(int id, string title, CentralRectangle rect)
        {
            return new ConsoleWindow(id, title, rect);
        }

        public override void OnActivateGui()
        {
            _window = BuildInterface();
        }

        public override void OnGui()
        {
            _window.OnGui();
        }
    }
}
