using System;

namespace SeltaVel.Ui.Consoles.Interfaces
{
    /// <summary>
    /// Finds the texture source registered under a Guid.
    /// </summary>
    public interface IGuidToTexSource
    {
        /// <summary>
        /// True when a texture source is registered under guid.
        /// </summary>
        bool Find(Guid guid, out ITexSource texSource);
    }
}
