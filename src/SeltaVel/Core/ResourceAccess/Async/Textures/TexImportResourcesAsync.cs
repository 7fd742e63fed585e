using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A texture from the game's resources, loaded in the background; instanced ones are loaded straight away.
    /// </summary>
    public class TexImportResourcesAsync : ITexImporter
    {
        private readonly ResourceRequest _request;
        private readonly Texture2D _texture;

        public TexImportResourcesAsync(string resourcePath, bool instanced)
        {
            // Instanced (camo) materials are made as things spawn, so their textures must be there before.
            if (instanced)
            {
                _texture = Resources.Load<Texture2D>(resourcePath);
            }
            else
            {
                _request = Resources.LoadAsync<Texture2D>(resourcePath);
            }
        }

        public Texture2D GetTexture()
        {
            if (_request == null)
            {
                return _texture;
            }
            return _request.isDone ? _request.asset as Texture2D : null;
        }

        public void Destroy()
        {
            Texture2D texture = GetTexture();
            if (texture != null)
            {
                Resources.UnloadAsset(texture);
            }
        }
    }
}
