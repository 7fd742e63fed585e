using System;
using Newtonsoft.Json;

namespace SeltaVel.Core.Id
{
    /// <summary>
    /// The identity of a mod component: its Guid and name (both saved in the mod files).
    /// </summary>
    public class ComponentId
    {
        public ComponentId()
        {
            Name = string.Empty;
        }

        public ComponentId(Guid guid, string name)
        {
            Guid = guid;
            Name = name;
        }

        public ComponentId(string name, Guid guid) : this(guid, name)
        {
        }

        public string Name { get; set; }

        public Guid Guid { get; set; }

        /// <summary>
        /// The component's index, assigned when the configuration is built.
        /// </summary>
        [JsonIgnore]
        public int RuntimeId { get; set; }

        /// <summary>
        /// How many references the linker pointed at this component.
        /// </summary>
        [JsonIgnore]
        public int NumberOfReferencesToThis { get; internal set; }

        public override string ToString()
        {
            return $"{Name} ({Guid})";
        }
    }
}
