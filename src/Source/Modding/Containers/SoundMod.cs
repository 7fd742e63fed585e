/*
 * Wraps an AudioClipDefinition as a SoundBase, taking its clip and its name from the definition.
 */
using SeltaVel.Core.ImageFinder;
using SeltaVel.Modding.Types;
using UnityEngine;
using SeltaVel.Profiling;
using Debug = UnityEngine.Debug;


namespace SeltaVel.Modding.Containers
{
	public class SoundMod : SoundBase
    {
		public SoundMod(AudioClipDefinition importer)
		{
			this.Importer = importer;
		}

		/// <summary>
		/// Succeeds only when the definition already holds a clip.
		/// </summary>
		public override bool GetBaseType(out AudioClip clip)
		{
			clip = this.Importer.AudioClip;
			return clip != null;
		}

        public AudioClipDefinition Importer { get; }

        public override string Name
        {
            get { 
                return this.Importer.Name;
            }
        }

        /// <summary>
        /// Reports success without starting any load, since the clip comes from the definition.
        /// </summary>
        public override bool StartASyncLoad()
        {
            return true;
        }
  }
}
