using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// A label with its tooltip.
    /// </summary>
    public class Content
    {
        public Content(string display, ToolTip tip)
        {
            Display = display;
            Tip = tip;
        }

        public string Display { get; }

        public ToolTip Tip { get; }
    }
}
