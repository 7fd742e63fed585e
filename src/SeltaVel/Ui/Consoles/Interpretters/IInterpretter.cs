namespace SeltaVel.Ui.Consoles.Interpretters
{
    /// <summary>
    /// An input in a console segment.
    /// </summary>
    public interface IInterpretter
    {
        /// <summary>
        /// Draws the input; with showPrompt its tooltip is written under it.
        /// </summary>
        void OnGui(bool showPrompt);
    }
}
