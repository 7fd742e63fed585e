/*
 * Editor panel for a mesh replacement. It lets the user set or clear two component ids: the mesh
 * to replace and the mesh to use in its place. Each picker gets a setter and a clearing delegate
 * that write straight into GuidToReplace and GuidToReplaceWith.
 */
using SeltaVel.Localisation;
using SeltaVel.Core.Id;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types
{
	public class MeshReplaceDefinition : ModComponentReplaceAbstract
	{
		public static ILocFile _locFile;

		static MeshReplaceDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_MeshReplaceDefinition");
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MeshToReplace", "Mesh to replace", true), this.GuidToReplace.Reference, false, delegate(ComponentId t)
			{
				this.GuidToReplace.Reference = t;
			}, new ToolTip(_locFile.Get("Display_MeshToReplace_Tip", "The identifier of the mesh you want to replace", true), 200f), delegate()
			{
				this.GuidToReplace.ClearReference();
			});
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_MeshToReplaceWith", "Mesh to replace it with", true), this.GuidToReplaceWith.Reference, false, delegate(ComponentId t)
			{
				this.GuidToReplaceWith.Reference = t;
			}, new ToolTip(_locFile.Get("Display_MeshToReplaceWith_Tip", "The identifier of the mesh you want to use as the replacement", true), 200f), delegate()
			{
				this.GuidToReplaceWith.ClearReference();
			});
			// Runs after the two pickers, so the base editor's fields are drawn below them.
			base.GuiEditor();
		}
	}
}
