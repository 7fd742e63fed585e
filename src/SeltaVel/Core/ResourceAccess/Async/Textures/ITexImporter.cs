using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A texture coming from somewhere (a file, the game's resources, ...), now or later.
    /// </summary>
    public interface ITexImporter
    {
        /// <summary>
        /// The texture, or null when there is none (yet).
        /// </summary>
        Texture2D GetTexture();

        void Destroy();
    }
}
