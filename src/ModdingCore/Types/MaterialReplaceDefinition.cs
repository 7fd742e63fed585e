/*
 * Edits a mod component that swaps one material for another: two ID fields, each with a setter and
 * a clear action, set the material to replace and its replacement, followed by the base editor's
 * controls.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types
{
  public class MaterialReplaceDefinition : ModComponentReplaceAbstract
  {
    public static ILocFile _locFile = Loc.GetFile("Modding_Types_MaterialReplaceDefinition");

    public override void GuiEditor()
    {
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MaterialToReplace", "Material to replace", true), this.GuidToReplace.Reference, false, t => this.GuidToReplace.Reference = t, new ToolTip(_locFile.Get("Display_MaterialToReplace_Tip", "The identifier of the material you want to replace", true), 200f), () => this.GuidToReplace.ClearReference());
      MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MaterialToReplaceWith", "Material to replace it with", true), this.GuidToReplaceWith.Reference, false, t => this.GuidToReplaceWith.Reference = t, new ToolTip(_locFile.Get("Display_MaterialToReplaceWith_Tip", "The identifier of the material you want to use as the replacement", true), 200f), () => this.GuidToReplaceWith.ClearReference());
      // Called last, so the base class controls appear after the two ID fields.
      base.GuiEditor();
    }
  }
}
