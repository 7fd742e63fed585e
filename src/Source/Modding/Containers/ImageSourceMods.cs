/*
 * Serves modded textures as images: GetAssets adds at most one ImageMod per tag, found through
 * Configured.i.Textures.FindHashTag.
 */
using System.Collections.Generic;
using SeltaVel.Core.ImageFinder;
using SeltaVel.Profiling;
using UnityEngine;


namespace SeltaVel.Modding.Containers
{
	public partial class ImageSourceMods : IImageSource, ISource<IImage>
	{
        public void GetAssets(string tag, List<IImage> images)
		{
            var texture = Configured.i.Textures.FindHashTag(tag);
			// An unmatched tag leaves the list unchanged.
			if (texture != null)
			{
				images.Add(new ImageMod(texture.Texture));
			}
		}

        public bool IsPersonal {
            get => true;
        }

        public bool IsSingleton {
            get => true;
        }
	}
}
