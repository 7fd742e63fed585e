/*
 * Editor panel for a texture replacement. It lets the user set or clear two component ids: the
 * texture to replace and the texture to use in its place. Each picker gets a setter and a clearing
 * delegate writing into GuidToReplace and GuidToReplaceWith.
 */
using SeltaVel.Localisation;
using SeltaVel.Core.Id;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types
{
	public class TextureReplaceDefinition : ModComponentReplaceAbstract
	{
		public static ILocFile _locFile;

		static TextureReplaceDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_TextureReplaceDefinition");
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_TextureToReplace", "Texture to replace", true), this.GuidToReplace.Reference, false, delegate(ComponentId t)
			{
				this.GuidToReplace.Reference = t;
			}, new ToolTip(_locFile.Get("Display_TextureToReplace_Tip", "The identifier of the texture you want to replace", true), 200f), delegate()
			{
				this.GuidToReplace.ClearReference();
			});
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_TextureToReplaceWith", "Texture to replace it with", true), this.GuidToReplaceWith.Reference, false, delegate(ComponentId t)
			{
				this.GuidToReplaceWith.Reference = t;
			}, new ToolTip(_locFile.Get("Display_TextureToReplaceWith_Tip", "The identifier of the texture you want to use as the replacement", true), 200f), delegate()
			{
				this.GuidToReplaceWith.ClearReference();
			});
			// Runs after the two pickers, so the base editor's fields are drawn below them.
			base.GuiEditor();
		}
	}
}
