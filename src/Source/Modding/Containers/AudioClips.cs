/*
 * Manages audio clip definitions, stored as ".audioclip" files under "Audio Clips", and lets other
 * code look one up by hashtag. It sits in flushing run One, and its Flush wraps the base flush in
 * a profiler timer. The section's localised UI label is set by a callback on the main thread.
 */
using System.Linq;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Profiling;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
    public class AudioClips : AbstractContainer<AudioClipDefinition>
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_AudioClips");

        public AudioClips(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
        {
            GameEvents.Callbacks.DispatchToMainThread(new UiCallback
            {
                _this = this
            });
        }

        protected override string DirName => "Audio Clips";

        protected override string FileExtension => ".audioclip";

        public override FlushingRun FlushingRun => FlushingRun.One;

        public override IModComponent AddNew()
        {
            var audioClipMod = new AudioClipDefinition
            {
                ModDirectoryWithSlash = ModDirectoryWithSlash
            };
            AddComponent(audioClipMod);
            return audioClipMod;
        }

        /// <summary>
        /// Every '#' and space is removed before matching, so "#my clip" is searched as "myclip".
        /// Returns the first component whose HashTagMatches accepts it, or null; a null argument
        /// throws at Replace.
        /// </summary>
        public AudioClipDefinition FindHashTag(string hashTag)
        {
            hashTag = hashTag.Replace("#", "");
            hashTag = hashTag.Replace(" ", "");
            return Components.FirstOrDefault(t => t.HashTagMatches(hashTag));
        }

        public override void Flush()
        {
            // The timer brackets only base.Flush; with no try/finally, an exception from the base
            // flush skips Finish.
            ModdingProfiler.Instance.FlushingAudioClips.Start();
            base.Flush();
            ModdingProfiler.Instance.FlushingAudioClips.Finish(-1f);
        }

        private class UiCallback : ICallback
        {
            public AudioClips _this;

            public void Do()
            {
                _this.UiContent = new Content(_locFile.Get("Section_Audio", "Audio"),
                    new ToolTip(
                        _locFile.Get("Section_Audio_Tip", "View all Audio Clips.")));
            }
        }
    }
}
