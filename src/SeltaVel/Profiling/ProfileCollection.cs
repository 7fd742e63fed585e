namespace SeltaVel.Profiling
{
    public class ProfileCollection : IProfileCollection
    {
        /// <summary>
        /// The collection every profiling module adds its profiles to.
        /// </summary>
        public static ProfileCollection Default { get; } = new ProfileCollection();
    }
}
