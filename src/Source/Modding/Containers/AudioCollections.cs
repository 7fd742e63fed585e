/*
 * A container of audio collection definitions stored under "Audio Collections" as .audiocollection
 * files. It sets its own section title and tip and can pick a clip from a collection found by
 * name.
 */
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
    public class AudioCollections : AbstractContainer<AudioCollectionDefinition>
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Containers_AudioCollections");

        public AudioCollections(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
        {
            // Its own title goes through GameEvents.Callbacks.DispatchToMainThread after the base
            // constructor has queued the placeholder title.
            GameEvents.Callbacks.DispatchToMainThread(new UiCallback
            {
                _this = this
            });
        }

        protected override string DirName => "Audio Collections";

        protected override string FileExtension => ".audiocollection";

        public override IModComponent AddNew()
        {
            // A new collection takes the container's directory and is added before being returned,
            // so it appears in Components at once.
            AudioCollectionDefinition component = new AudioCollectionDefinition
            {
                ModDirectoryWithSlash = ModDirectoryWithSlash
            };
            AddComponent(component);
            return component;
        }

        public AudioClipDefinition GetRandomClipByCollectionName(string name)
        {
            var found = false;
            var audioCollectionMod = Find(name, out found);
            // The name lookup ignores case; null means no collection has that name.
            if (found) return audioCollectionMod.SelectAClip();
            return null;
        }

        private class UiCallback : ICallback
        {
            public AudioCollections _this;

            public void Do()
            {
                _this.UiContent = new Content(_locFile.Get("Section_AudioCollections", "Audio collections"),
                    new ToolTip(
                        _locFile.Get("Section_AudioCollections_Tip",
                            "Create a collection of sounds which you can link audio clips to. A random clip from the collection will be played when you tell the colletion to play.")));
            }
        }
    }
}
