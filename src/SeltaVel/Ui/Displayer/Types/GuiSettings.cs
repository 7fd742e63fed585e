namespace SeltaVel.Ui.Displayer.Types
{
    /// <summary>
    /// How the game shows a GUI: blur the scene behind it, pause play while it is open, lay it out on the
    /// 1280 by 800 reference screen. Reset to these defaults and filled by SetGuiSettings each time the GUI opens.
    /// </summary>
    public class GuiSettings
    {
        public bool ApplyBlur { get; set; }

        public bool PausesPlay { get; set; }

        public bool Use1280by800 { get; set; } = true;
    }
}
