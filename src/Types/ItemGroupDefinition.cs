/*
 * Defines an item group that items join by copying its identifier, and lets the author name up to
 * 32 connection types whose slot order is meant to match an enumeration in mod code.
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
    public class ItemGroupDefinition : ModComponentAbstract
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_ItemGroupDefinition");

        public ItemGroupDefinition()
        {
            // A fixed 32 slots, all null until named in the editor.
            ConnectionTypeNames = new string[32];
        }

        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_GroupIdentifier", "Group Identifier"), ComponentId,
                true, null, new ToolTip(_locFile.Get("Display_GroupIdentifier_Tip", "Copy and paste this into any ItemDefinitions that you want to belong to this component grouping")));

            base.GuiEditor();

            MapEditorGuiCommon.DisplayHeader(_locFile.Get("Header_ConnectionTypes", "Connection types for this group"), new ToolTip(_locFile.Get("Header_ConnectionTypes_Tip", "List all of the different connection types for this group. Use an enumeration in your code that matches this form and order.")));

            // Follows the array's own Length, so an array of another size assigned through the
            // setter is edited in full; each field is labelled with its slot index, 0 to 31 for
            // the default array.
            for (var i = 0; i < ConnectionTypeNames.Length; i++)
            {
                ConnectionTypeNames[i] = MapEditorGuiCommon.StringEditor(i.ToString(), ConnectionTypeNames[i], 
                    new ToolTip(_locFile.Get("Tip_InternalEnumerationIn", "Use an internal enumeration in your code that keeps the same form and order as this list.")));
            }
        }

        public string[] ConnectionTypeNames { get; set; }

    }
}
