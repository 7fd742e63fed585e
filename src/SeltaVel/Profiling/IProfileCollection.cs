using System.Collections.Generic;
using SeltaVel.Profiling.ProfileTypes;

namespace SeltaVel.Profiling
{
    /// <summary>
    /// Profile groupings, by name.
    /// </summary>
    public interface IProfileCollection
    {
        Dictionary<string, Grouping> Groupings { get; }
    }
}
