using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// A blank texture, used when unit testing instead of reading files.
    /// </summary>
    public class TexImportUnitTest : ITexImporter
    {
        private readonly Texture2D _texture = new Texture2D(1, 1);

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
