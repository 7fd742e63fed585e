namespace SeltaVel.Ui.Consoles.Interfaces
{
    /// <summary>
    /// Something that supplies a texture for the UI.
    /// </summary>
    public interface ITexSource
    {
    }
}
