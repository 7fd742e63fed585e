using System;
using System.Collections.Generic;

namespace SeltaVel.Core.Constants
{
    public class TypeRegistry
    {
        /// <summary>
        /// Every type of the game and its plugins, by name (set by the plugin loader).
        /// </summary>
        public Dictionary<string, Type> AllTypes { get; set; } = new Dictionary<string, Type>();
    }
}
