namespace SeltaVel.Modding
{
    /// <summary>
    /// Marker for block types in mod assemblies.
    /// </summary>
    public interface IBlockAssembly
    {
    }
}
