namespace SeltaVel.Modding
{
    /// <summary>
    /// Marker for a module of every construct.
    /// </summary>
    public interface IAll
    {
    }
}
