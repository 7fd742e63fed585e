using UnityEngine;

namespace SeltaVel.Core.ResourceAccess.Async.Textures
{
    /// <summary>
    /// No texture: stands for one that is not loaded at all (switched off or missing).
    /// </summary>
    public class TexImportFake : ITexImporter
    {
        public Texture2D GetTexture()
        {
            return null;
        }

        public void Destroy()
        {
        }
    }
}
