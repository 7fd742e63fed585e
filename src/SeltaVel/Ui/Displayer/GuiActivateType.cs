namespace SeltaVel.Ui.Displayer
{
    /// <summary>
    /// How a GUI is opened relative to the GUIs already shown.
    /// </summary>
    public enum GuiActivateType
    {
        /// <summary>On top of the GUIs shown; they are hidden until it closes.</summary>
        Stack,

        /// <summary>Drilling into a sub-GUI: like Stack, the GUIs below come back when it closes.</summary>
        drill,

        /// <summary>Beside the GUIs on top; they stay drawn.</summary>
        NonModal
    }
}
