namespace SeltaVel.Ui.Special.PopUps
{
    /// <summary>
    /// A question shown on top of the GUIs until the user answers it.
    /// </summary>
    public interface IPopup
    {
        /// <summary>
        /// Draws the pop-up; true once it has been answered (GuiPopUp then removes it).
        /// </summary>
        bool OnGui();
    }
}
