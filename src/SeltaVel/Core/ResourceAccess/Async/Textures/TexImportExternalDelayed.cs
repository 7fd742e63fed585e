using System.IO;
using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A texture read from an image file (png / jpg) the first time it is wanted.
    /// </summary>
    public class TexImportExternalDelayed : ITexImporter
    {
        private readonly string _filePath;
        private Texture2D _texture;

        public TexImportExternalDelayed(string filePath)
        {
            _filePath = filePath;
        }

        public Texture2D GetTexture()
        {
            if (_texture == null)
            {
                _texture = new Texture2D(2, 2);
                _texture.LoadImage(File.ReadAllBytes(_filePath));
            }
            return _texture;
        }

        public void Destroy()
        {
            if (_texture != null)
            {
                Object.Destroy(_texture);
                _texture = null;
            }
        }
    }
}
