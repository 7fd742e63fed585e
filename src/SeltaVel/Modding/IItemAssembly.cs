namespace SeltaVel.Modding
{
    /// <summary>
    /// Marker for character item types in mod assemblies.
    /// </summary>
    public interface IItemAssembly
    {
    }
}
