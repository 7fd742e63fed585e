namespace SeltaVel.Ui.Tips
{
    /// <summary>
    /// The hover text of a GUI control (width: of the box the game shows it in).
    /// </summary>
    public class ToolTip
    {
        public ToolTip(string text, float width = 200f)
        {
            Text = text;
            // The box is 200 wide unless given.
            Width = width;
        }

        public string Text { get; }

        public float Width { get; }
    }
}
