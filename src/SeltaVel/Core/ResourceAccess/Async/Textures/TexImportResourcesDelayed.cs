/*
 * Loads the texture with Resources.Load on the first GetTexture call and keeps it. Destroy unloads
 * it and clears the field, so a later GetTexture call loads it again.
 */
using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A texture from the game's resources, loaded the first time it is wanted.
    /// </summary>
    public class TexImportResourcesDelayed : ITexImporter
    {
        private readonly string _resourcePath;
        private Texture2D _texture;

        public TexImportResourcesDelayed(string resourcePath)
        {
            _resourcePath = resourcePath;
        }

        public Texture2D GetTexture()
        {
            // When the path finds no texture, _texture stays null, so every later call tries the
            // load again.
            if (_texture == null)
            {
                _texture = Resources.Load<Texture2D>(_resourcePath);
            }
            return _texture;
        }

        public void Destroy()
        {
            if (_texture != null)
            {
                Resources.UnloadAsset(_texture);
                _texture = null;
            }
        }
    }
}
