using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// An image found by tag.
    /// </summary>
    public interface IImage
    {
        /// <summary>
        /// The texture; false when it is not there (not loaded).
        /// </summary>
        bool GetBaseType(out Texture2D texture);
    }
}
