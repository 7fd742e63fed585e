/*
 * Manages audio clip replacement definitions, stored as ".audioclipreplace" files under "Audio
 * Clip Replacements", each naming one clip GUID to replace and one to replace it with.
 * RunReplacements fetches the AudioClips container from the shared typed collection and passes
 * every pair, with the linker, to its Replace method. The section's localised UI label is set by a
 * callback on the main thread.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
    public class AudioClipReplaces : AbstractContainer<AudioClipReplaceDefinition>
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_AudioClipReplaces");

        public AudioClipReplaces(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
        {
            GameEvents.Callbacks.DispatchToMainThread(new UiCallback
            {
                _this = this
            });
        }

        protected override string DirName => "Audio Clip Replacements";

        protected override string FileExtension => ".audioclipreplace";

        public override IModComponent AddNew()
        {
            AudioClipReplaceDefinition component = new AudioClipReplaceDefinition
            {
                ModDirectoryWithSlash = ModDirectoryWithSlash
            };
            AddComponent(component);
            return component;
        }

        /// <summary>
        /// With no components the loop never runs, so a missing AudioClips entry only matters when
        /// at least one replacement exists.
        /// </summary>
        public override void RunReplacements(IDictionaryOfTypedTypes<IComponentContainer> types,
            ConfigurationManagerComponentLinker linker)
        {
            var audioClips = types.Get<AudioClips>();
            // Pairs are applied in Components order, so when two definitions target the same GUID,
            // the later Replace call comes second. Both Reference values are read without null
            // checks, so each definition needs both references resolved first.
            foreach (var audioClipReplaceMod in Components)
                audioClips.Replace(linker, audioClipReplaceMod.GuidToReplace.Reference.Guid,
                    audioClipReplaceMod.GuidToReplaceWith.Reference.Guid);
        }

        private class UiCallback : ICallback
        {
            public AudioClipReplaces _this;

            public void Do()
            {
                _this.UiContent = new Content(_locFile.Get("Section_AudioReplacements", "Audio Replacements"),
                    new ToolTip(
                        _locFile.Get("Section_AudioReplacements_Tip",
                            "Tell an Audio Clip to be replaced by another Audio Clip.")));
            }
        }
    }
}
