namespace SeltaVel.Profiling.ProfileTypes
{
    /// <summary>
    /// A named group of profiles.
    /// </summary>
    public class Grouping
    {
        public Grouping(IProfileCollection collection, string name)
        {
        }
    }
}
