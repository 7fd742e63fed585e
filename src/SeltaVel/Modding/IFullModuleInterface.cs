namespace SeltaVel.Modding
{
    /// <summary>
    /// Marker for the full interface of a construct module (see ConstructModuleAttribute).
    /// </summary>
    public interface IFullModuleInterface
    {
    }
}
