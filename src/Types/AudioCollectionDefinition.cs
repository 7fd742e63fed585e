/*
 * Groups audio clip definitions into a collection that hands out one clip at random, and shows the
 * collection's own identifier so clips can be linked to it.
 */
using System.Collections.Generic;
using SeltaVel.Core.Help;
using SeltaVel.Core.Help.Api;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class AudioCollectionDefinition : ModComponentAbstract
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_AudioCollectionDefinition");

        /// <summary>
        /// Not written to JSON; the constructor starts it empty, so a loaded collection holds no
        /// clips until something adds them.
        /// </summary>
        [JsonIgnore]
        public List<AudioClipDefinition> AudioClips { get; private set; }

        public AudioCollectionDefinition()
        {
            AudioClips = new List<AudioClipDefinition>();
        }

        public AudioClipDefinition SelectAClip()
        {
            // An empty list returns null instead of asking for a random index from an empty range,
            // so callers must handle null.
            if (AudioClips.Count == 0)
            {
                return null;
            }
            int index = Aux.Rnd.Next(0, AudioClips.Count);
            return AudioClips[index];
        }

        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioClipCollectionIdentifier", "Audio Clip Collection Identifier"), ComponentId,
                true, null, new ToolTip(_locFile.Get("Display_AudioClipCollectionIdentifier_Tip", "Copy and paste this AudioClipDefinition to link that clip to this collection of clips."), 200));

            base.GuiEditor();
        }
    }
}
