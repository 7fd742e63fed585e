/*
 * Adapts an ITexImporter to IImage: GetBaseType reports whether a texture is available right now
 * and hands it out.
 */
using SeltaVel.Core.ImageFinder;
using SeltaVel.Core.ResourceAccess.Async.Textures;
using UnityEngine;

namespace SeltaVel.Modding.Containers
{
    /// <summary>
    /// A mod texture found by its hashtag.
    /// </summary>
    public class ImageMod : IImage
    {
        private readonly ITexImporter _importer;

        public ImageMod(ITexImporter importer)
        {
            _importer = importer;
        }

        public bool GetBaseType(out Texture2D texture)
        {
            // A null importer, or one still loading, gives false with texture set to null.
            texture = _importer?.GetTexture();
            return texture != null;
        }
    }
}
