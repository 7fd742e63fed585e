using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// Finds a sound by its '#tag' in the registered sound sources.
    /// </summary>
    public static class SoundFinder
    {
        /// <summary>
        /// The first loaded clip tagged hashTag; notPersonal leaves out the player's own sounds (which other players
        /// may not have).
        /// </summary>
        public static bool GetClip(string hashTag, out AudioClip clip, bool notPersonal)
        {
            foreach (ISound sound in AssetFinder<ISoundSource, ISound>.Find(hashTag, notPersonal))
            {
                if (sound.GetBaseType(out clip))
                {
                    return true;
                }
            }
            clip = null;
            return false;
        }
    }
}
