/*
 * Offers mod audio clips as sounds keyed by hash tag, reading Configured.i.AudioClips on each
 * call.
 */
using System.Collections.Generic;
using SeltaVel.Core.ImageFinder;

namespace SeltaVel.Modding.Containers
{
	public class SoundSourceMods : ISoundSource, ISource<ISound>
	{
		public void GetAssets(string tag, List<ISound> sounds)
		{
            // Adds at most one sound per tag, and nothing when FindHashTag returns null.
            var soundMod = Configured.i.AudioClips.FindHashTag(tag);
			if (soundMod != null)
			{
				sounds.Add(new SoundMod(soundMod));
			}
		}

        public bool IsPersonal {
            get => true;
        }

        public bool IsSingleton {
            get => true;
        }

        public Dictionary<string, List<ISound>> GetAll()
        {
            var dictionary = new Dictionary<string, List<ISound>>();
            // Clips with a null or empty HashTag are skipped. Clips that share a tag go into one
            // list, each wrapped in a new SoundMod on every call.
            foreach (var audioClipMod in Configured.i.AudioClips.Components)
            {
                if (!string.IsNullOrEmpty(audioClipMod.HashTag))
                {
                    List<ISound> list;
                    if (!dictionary.TryGetValue(audioClipMod.HashTag, out list))
                    {
                        list = new List<ISound>();
                        dictionary.Add(audioClipMod.HashTag, list);
                    }
                    list.Add(new SoundMod(audioClipMod));
                }
            }
            return dictionary;
        }
	}
}
