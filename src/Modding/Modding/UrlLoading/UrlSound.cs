/*
 * Supplies the AudioClip steps of the shared UrlBase fetch. A GUID is looked up among the
 * configured audio clips, and a string starting with '#' goes through SoundFinder, with the result
 * marked DontDestroy. Any other string is downloaded and read through GetAudioClip, with a
 * fallback that looks for the bare file name inside a fixed folder of the streaming directory.
 */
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
    /// A sound fetch implementation
    /// </summary>
    public class UrlSound : UrlBase<AudioClip>
    {
        /// <summary>
        /// Built once, when the class is first used.
        /// </summary>
        private static readonly string DEFAULT_SOUNDS_IN_GAME_URL = Get.PermanentPaths.StreamingDir().Append("BPPictures").ToString();

        protected override void ProcessGuid(Guid guid)
        {
            // If the GUID is unknown or has no clip, Asset keeps its previous value.
            var clip = Configured.i.AudioClips.Find(guid, out bool found);
            if (found && clip != null && clip.AudioClip != null)
            {
                this.Asset = clip.AudioClip;
            }
        }

        internal override void ProcessHashCode(string url)
        {
            if (SoundFinder.GetClip(url, out AudioClip audioClip, false))
            {
                this.Asset = audioClip;
                this.DontDestroy = true;
            }
        }

        internal override AudioClip ProcessWWW(WWW www)
        {
            return www.GetAudioClip();
        }

        internal override object FormHDDFilePath(string url)
        {
            return Path.Combine(DEFAULT_SOUNDS_IN_GAME_URL, Path.GetFileName(url));
        }
    }
}
