namespace SeltaVel.Ui.Displayer.Types
{
    /// <summary>
    /// A GUI made for one object (the focus), opened once and dropped when closed.
    /// </summary>
    public abstract class ThrowAwayObjectGui<T> : GuiBase
    {
        protected T _focus;

        public void ActivateGui(object focus, GuiActivateType type)
        {
            _focus = (T)focus;
            ActivateGui(type);
        }
    }
}
