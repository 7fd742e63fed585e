using UnityEngine;

namespace SeltaVel.Core.ImageFinder
{
    /// <summary>
    /// The base of the sounds the sources give.
    /// </summary>
    public abstract class SoundBase : ISound
    {
        public abstract bool GetBaseType(out AudioClip clip);

        public abstract string Name { get; }

        /// <summary>
        /// Starts loading the clip in the background; true when it is loading or loaded.
        /// </summary>
        public abstract bool StartASyncLoad();
    }
}
