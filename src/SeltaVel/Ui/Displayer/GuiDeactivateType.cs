namespace SeltaVel.Ui.Displayer
{
    /// <summary>
    /// Why a GUI is closed: by its own close button, or because its owner asked it to close.
    /// </summary>
    public enum GuiDeactivateType
    {
        Self,
        /// <summary>
        /// The GUI was closed from outside, not by its own close button.
        /// </summary>
        DeactivateGuiHasBeenCalled
    }
}
