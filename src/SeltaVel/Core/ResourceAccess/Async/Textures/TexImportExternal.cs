using System.IO;
using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A texture read from an image file (png / jpg) straight away.
    /// </summary>
    public class TexImportExternal : ITexImporter
    {
        private readonly Texture2D _texture;

        public TexImportExternal(string filePath)
        {
            _texture = new Texture2D(2, 2);
            _texture.LoadImage(File.ReadAllBytes(filePath));
        }

        public Texture2D GetTexture()
        {
            return _texture;
        }

        public void Destroy()
        {
            Object.Destroy(_texture);
        }
    }
}
