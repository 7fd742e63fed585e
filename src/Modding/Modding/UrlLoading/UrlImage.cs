using SeltaVel.Core.Constants;
using SeltaVel.Core.ImageFinder;
using SeltaVel.Modding.Managing;
using SeltaVel.Modding.Types;
using System;
using System.IO;
using UnityEngine;

namespace SeltaVel.Modding.UrlLoading
{
    /// <summary>
    /// An image fetch implementation
    /// </summary>
    public class UrlImage : UrlBase<Texture2D>
    {
        /// <summary>
        /// Built once, when the class is first used.
        /// </summary>
        private static readonly string DEFAULT_IMAGES_IN_GAME_URL = Get.PermanentPaths.StreamingDir().Append("BPPictures").ToString();

        protected override void ProcessGuid(Guid guid)
        {
            // If the GUID is unknown or has no texture, Asset keeps its previous value.
            var texture = Configured.i.Textures.Find(guid, out bool found);
            if (found && texture != null && texture.Texture != null)
            {
                this.Asset = texture.Texture.GetTexture();
            }
        }

        internal override void ProcessHashCode(string url)
        {
            if (ImageFinder.GetImage(url, out Texture2D texture2D, false))
            {
                this.Asset = texture2D;
                this.DontDestroy = true;
            }
        }

        internal override Texture2D ProcessWWW(WWW www)
        {
            return www.texture;
        }

        internal override object FormHDDFilePath(string url)
        {
            return Path.Combine(DEFAULT_IMAGES_IN_GAME_URL, Path.GetFileName(url));
        }
    }
}
