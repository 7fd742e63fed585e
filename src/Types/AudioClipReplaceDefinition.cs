/*
 * Edits a mod component that swaps one audio clip for another: its editor shows two identifier
 * fields, each bound to one reference, then hands over to the shared replace-component editor.
 */
using SeltaVel.Core.Help.Api;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types
{
    public class AudioClipReplaceDefinition : ModComponentReplaceAbstract
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_AudioClipReplaceDefinition");

        public override void GuiEditor()
        {
            // The setter callback stores the picked identifier in the reference, and the clear
            // callback empties it.
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioClipToReplace", "Audio clip to replace"), GuidToReplace.Reference, false,
                t => GuidToReplace.Reference = t, new ToolTip(_locFile.Get("Display_AudioClipToReplace_Tip", "The identifier of the audioclip you want to replace"), 200), () => GuidToReplace.ClearReference());

            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioClipToReplaceWith", "Audio clip to replace it with"), GuidToReplaceWith.Reference, false,
                t => GuidToReplaceWith.Reference = t, new ToolTip(_locFile.Get("Display_AudioClipToReplaceWith_Tip", "The identifier of the audio clip you want to use as the replacement"), 200), () => GuidToReplaceWith.ClearReference());

            // Called last so the base editor's controls appear below the two clip fields.
            base.GuiEditor();
        }
    }
}
