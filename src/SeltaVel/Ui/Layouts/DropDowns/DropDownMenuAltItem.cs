namespace SeltaVel.Ui.Layouts.DropDowns
{
    /// <summary>
    /// One choice of a DropDownMenuAlt: its shown name, hover text and the value it stands for.
    /// </summary>
    public class DropDownMenuAltItem<T>
    {
        public string Name { get; set; }

        public string ToolTip { get; set; }

        public T ObjectForAction { get; set; }
    }
}
