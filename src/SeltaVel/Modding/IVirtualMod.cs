namespace SeltaVel.Modding
{
    /// <summary>
    /// A mod made by code rather than loaded from files; every concrete one is constructed when the mods load.
    /// </summary>
    public interface IVirtualMod : IModification
    {
    }
}
