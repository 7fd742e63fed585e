namespace SeltaVel.Profiling
{
    /// <summary>
    /// Where the profiling modules add their profiles.
    /// </summary>
    public interface IProfileCollection
    {
    }
}
