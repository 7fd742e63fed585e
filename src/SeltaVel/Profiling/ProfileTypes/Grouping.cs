using System.Collections.Generic;

namespace SeltaVel.Profiling.ProfileTypes
{
    /// <summary>
    /// A named group of profiles, kept in the collection by name.
    /// </summary>
    public class Grouping
    {
        public Grouping(IProfileCollection collection, string name)
        {
            Name = name;
            collection.Groupings[name] = this;
        }

        public string Name { get; }

        public Dictionary<string, IProfile> Profiles { get; } = new Dictionary<string, IProfile>();
    }
}
