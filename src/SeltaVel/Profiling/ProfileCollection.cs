using System.Collections.Generic;
using SeltaVel.Profiling.ProfileTypes;

namespace SeltaVel.Profiling
{
    public class ProfileCollection : IProfileCollection
    {
        /// <summary>
        /// The collection every profiling module adds its profiles to.
        /// </summary>
        public static ProfileCollection Default { get; } = new ProfileCollection();

        public Dictionary<string, Grouping> Groupings { get; } = new Dictionary<string, Grouping>();
    }
}
