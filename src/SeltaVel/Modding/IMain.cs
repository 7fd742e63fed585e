namespace SeltaVel.Modding
{
    /// <summary>
    /// Marker for a module of the main construct.
    /// </summary>
    public interface IMain
    {
    }
}
