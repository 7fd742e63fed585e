using System;
using Newtonsoft.Json;

namespace SeltaVel.Core.Id
{
    /// <summary>
    /// A reference from one mod component to another, by the other's ComponentId.
    /// </summary>
    public class ReferenceToComponentId
    {
        public ReferenceToComponentId()
        {
            Reference = new ComponentId();
        }

        public ReferenceToComponentId(Guid guid)
        {
            Reference = new ComponentId(guid, string.Empty);
        }

        public ComponentId Reference { get; set; }

        /// <summary>
        /// True when it refers to a component (a non-empty Guid).
        /// </summary>
        [JsonIgnore]
        public bool IsValidReference => Reference != null && Reference.Guid != Guid.Empty;

        public void ClearReference()
        {
            Reference = new ComponentId();
        }

        public void Set(ComponentId id)
        {
            Reference = id;
        }

        /// <summary>
        /// A new reference to the same component.
        /// </summary>
        public ReferenceToComponentId Copy()
        {
            return new ReferenceToComponentId { Reference = Reference };
        }
    }
}
