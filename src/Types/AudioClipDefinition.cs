/*
 * Describes one mod sound clip loaded from a local file or a URL, edited in the map editor and
 * linked into an audio collection. After loading, PostLoadInitiate registers the collection
 * reference with the linker. Flush then starts an asynchronous clip load and adds this component
 * to the referenced collection if it is found and not already there. AudioClip and ClipDuration
 * stay unset until that load finishes, so TestPlay does nothing before then.
 */
using SeltaVel.Core.Constants;
using SeltaVel.Core.Help;
using SeltaVel.Core.Help.Api;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Unity;
using SeltaVel.Effects.SoundSystem;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{

    public class AudioClipDefinition : ModComponentAbstract, IAudioClip
    {
        /// <summary>
        /// Shared by every instance; each lookup below supplies an English fallback for when the
        /// key is absent.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_AudioClipDefinition");

        public string FilenameOrUrl { get; set; }

        public ModSource Source { get; set; }

        /// <summary>
        /// The editor changes this in steps of 0.05 and clamps it to between 0 and 60 seconds.
        /// </summary>
        public float TimeBeforeRestartCanBePerformed { get; set; }

        /// <summary>
        /// Starts empty, and an empty tag makes HashTagMatches return false.
        /// </summary>
        public string HashTag { get; set; } = "";

        public AudioClipDefinition()
        {
            // The default is localised placeholder text rather than a real file, so loading fails
            // until the user replaces it.
            FilenameOrUrl = _locFile.Get("String_FilenameOrURL", @"Filename or URL goes here. Must be .wav format.");
            Source = ModSource.File;
            AudioCollectionReference = new ReferenceToComponentId();
            ThreeDSound = true;
        }

        public string Name => ComponentId.Name;

        [JsonIgnore]
        public float ClipDuration { get; private set; }

        public bool ThreeDSound { get; set; }

        public ReferenceToComponentId AudioCollectionReference { get; set; }

        [JsonIgnore]
        public AudioClip AudioClip { get; private set; }

        public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
        {
            base.PostLoadInitiate(linker);
            // Base initialisation runs first; the collection reference is then handed to the
            // linker so it can be resolved.
            linker.AddReferenceToComponent(AudioCollectionReference);
        }

        public override void TagUsedFiles(AssetDeleter deleter)
        {
            // The value is passed whatever the Source, so in URL mode the URL string is what gets
            // tagged.
            deleter.DontDelete(FilenameOrUrl, "An audioclip");
        }

        public bool HashTagMatches(string hashTag)
        {
            // An empty tag never matches, even when the query is empty too.
            if (string.IsNullOrEmpty(HashTag))
            {
                return false;
            }

            // The comparison ignores case, so a tag of "Bang" matches "bang" and "BANG".
            return string.Equals(hashTag, HashTag, System.StringComparison.InvariantCultureIgnoreCase);
        }

        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioClipIdentifier", "Audio Clip Identifier"), ComponentId,
                true, null, new ToolTip(_locFile.Get("Display_AudioClipIdentifier_Tip", "Copy and paste this into an ItemDefinition sound slot to easily access this sound from scripts."), 200));

            base.GuiEditor();

            // The clear callback replaces the reference with a new, default ComponentId.
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioCollectionReference", "Audio Collection Reference"), AudioCollectionReference.Reference, true,
                n => AudioCollectionReference.Reference = n, new ToolTip(_locFile.Get("Display_AudioCollectionReference_Tip", "Paste an audio collection reference in here to assign this clip to a collection."), 200),
                () => AudioCollectionReference.Reference = new ComponentId());

            FilenameOrUrl = MapEditorGuiCommon.StringEditor(_locFile.Get( "Input_Filename&Extension", "Filename&Extension or Url"), FilenameOrUrl, new ToolTip(_locFile.Get("Input_Filename&Extension_Tip", "Set the filename (if in filename mode) or URL (if in url mode) of the audio clip. Literally just the filename and extension- no path information needed. Format should be .wav but you can test some other formats as well."), 200));

            ThreeDSound = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_SoundIs3D", "The sound is 3D"), ThreeDSound, new ToolTip(_locFile.Get("Toggle_SoundIs3D_Tip", "An explosion or gun fire is 3D- a button press on the UI or a voice message to the player is not"), 200));

            HashTag = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Hashtag", "HashTag"), HashTag, new ToolTip(_locFile.Get("Input_Hashtag_Tip", "Put a hashtag here so that sound block can find the sound easily. No need to include the hash. An example would be Bang for an explosion sound."), 200));

            // Reloading goes through Flush, which restarts the load and checks collection
            // membership again.
            if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_ReloadSoundFromDisk", "Reload the sound from disk"), new ToolTip(_locFile.Get("Button_ReloadSoundFromDisk_Tip", "Reload the sound from disk when you press this."), 200))) Flush();

            if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_TestTheSound", "Test the sound"), new ToolTip(_locFile.Get("Button_TestTeSound_Tip", "Plays the sound if it has been loaded correctly"), 200))) TestPlay();

            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_RestartAllowed", @"Time before restart allowed [s]"),
                    TimeBeforeRestartCanBePerformed, 2, t => t -= 0.05f, t => t += 0.05f, s => s.ReturnIfSuccess(0), s => s.Clamp(0, 60), t => TimeBeforeRestartCanBePerformed = t,
                        new ToolTip(_locFile.Get("Option_RestartAllowed_Tip", "Set to zero to ignore. If non-zero the sound will restartable after this many seconds have passed. This is useful on very short and frequent sounds.")));
        }

        private void TestPlay()
        {
            // The clip is null until LoadClip has finished at least once.
            if (AudioClip == null)
            {
                return;
            }
            // The temporary object is placed at the camera position so a 3D clip is heard at full
            // volume.
            GameObject gameObject = new GameObject();
            gameObject.transform.position = Get.CamData.Position;
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.clip = AudioClip;
            audioSource.Play();
            TimedObjectDestructor timedObjectDestructor = gameObject.AddComponent<TimedObjectDestructor>();
            // The timeout is the clip length plus two seconds, so a 1.5-second clip gets 3.5.
            timedObjectDestructor.timeOut = AudioClip.length + 2f;
        }

        public override void Flush()
        {
            base.Flush();
            // The load runs asynchronously, so the collection may hold this clip before its
            // AudioClip is set.
            CoroutineLaunch.StartThisCoroutine(LoadClip());
            if (!AudioCollectionReference.IsValidReference)
            {
                return;
            }
            var collection = Configured.i.AudioCollections.Find(AudioCollectionReference, out bool found);
            // The Contains check stops repeated flushes from adding the same clip twice.
            if (found && !collection.AudioClips.Contains(this))
            {
                collection.AudioClips.Add(this);
            }
        }

        private System.Collections.IEnumerator LoadClip()
        {
            using (var www = new WWW(Source == ModSource.Url ? FilenameOrUrl : "file://" + AssetsFolderWithSlash + FilenameOrUrl))
            {
                yield return www;
                // ThreeDSound is read at load time, so changing the toggle only takes effect after
                // a reload.
                AudioClip = www.GetAudioClip(ThreeDSound);
                ClipDuration = AudioClip.length;
            }
        }
    }
}
