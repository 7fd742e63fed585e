using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// A sound found by tag.
    /// </summary>
    public interface ISound
    {
        /// <summary>
        /// The clip; false when it is not there (not loaded).
        /// </summary>
        bool GetBaseType(out AudioClip clip);
    }
}
