using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// Finds an image by its '#tag' in the registered image sources.
    /// </summary>
    public static class ImageFinder
    {
        /// <summary>
        /// The first loaded image tagged hashTag; notPersonal leaves out the player's own images (which other players
        /// may not have).
        /// </summary>
        public static bool GetImage(string hashTag, out Texture2D texture, bool notPersonal)
        {
            foreach (IImage image in AssetFinder<IImageSource, IImage>.Find(hashTag, notPersonal))
            {
                if (image.GetBaseType(out texture))
                {
                    return true;
                }
            }
            texture = null;
            return false;
        }
    }
}
