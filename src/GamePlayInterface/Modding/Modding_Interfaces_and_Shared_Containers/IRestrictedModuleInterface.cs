namespace SeltaVel.Modding
{
    /// <summary>
    /// Please don't overide this.
    /// </summary>
    public interface IRestrictedModuleInterface
    {
        bool Active { get; }
    }
}
