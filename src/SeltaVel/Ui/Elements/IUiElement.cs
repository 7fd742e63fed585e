namespace SeltaVel.Ui.Elements
{
    /// <summary>
    /// A UI element (icon) defined by a mod.
    /// </summary>
    public interface IUiElement
    {
    }
}
