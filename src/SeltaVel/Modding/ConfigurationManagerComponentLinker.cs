using System;
using System.Collections.Generic;
using SeltaVel.Core.Id;

namespace SeltaVel.Modding
{
    /// <summary>
    /// Links every registered reference to the registered component with its Guid. Mods register from parallel load tasks.
    /// </summary>
    public class ConfigurationManagerComponentLinker
    {
        private readonly object _lock = new object();

        private readonly Dictionary<Guid, ComponentId> _components = new Dictionary<Guid, ComponentId>();

        private readonly List<ReferenceToComponentId> _references = new List<ReferenceToComponentId>();

        public void AddComponent(ComponentId id)
        {
            lock (_lock)
            {
                _components[id.Guid] = id;
            }
        }

        public void AddReferenceToComponent(ReferenceToComponentId reference)
        {
            lock (_lock)
            {
                _references.Add(reference);
            }
        }

        public void ClearAll()
        {
            lock (_lock)
            {
                _components.Clear();
                _references.Clear();
            }
        }

        /// <summary>
        /// Points each reference at the registered ComponentId with its Guid and counts it in that id's NumberOfReferencesToThis.
        /// </summary>
        public void LinkAll()
        {
            lock (_lock)
            {
                foreach (var id in _components.Values)
                {
                    id.NumberOfReferencesToThis = 0;
                }

                foreach (var reference in _references)
                {
                    if (_components.TryGetValue(reference.Reference.Guid, out ComponentId id))
                    {
                        reference.Reference = id;
                        id.NumberOfReferencesToThis++;
                    }
                }
            }
        }
    }
}
