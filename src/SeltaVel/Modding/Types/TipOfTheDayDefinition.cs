/*
 * Holds a mod's tip-of-the-day entries as a list of scrapable localised strings wrapped in
 * TipOfTheDayCollection. It draws an editor with one text field per tip and a button that appends
 * a new tip.
 */
using System.Collections.Generic;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;

namespace SeltaVel.Modding.Types
{
	public class TipOfTheDayDefinition : ModComponentAbstract
	{
		public static ILocFile _locFile;

		static TipOfTheDayDefinition()
		{
			_locFile = Loc.GetFile("Modding_Types_TipOfTheDayDefinition");
		}

		public override void GuiEditor()
		{
			base.GuiEditor();
			for (int i = 0; i < this.Tips.Tips.Count; i++)
			{
				// A null or empty entry is set to empty text before it is handed to the editor
				// field.
				if (string.IsNullOrEmpty(this.Tips.Tips[i].ScrapableEnglish))
				{
					this.Tips.Tips[i].ScrapableEnglish = "";
				}
				this.Tips.Tips[i].ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Tip", "Tip", true), this.Tips.Tips[i].ScrapableEnglish, new ToolTip(_locFile.Get("Input_Tip_Tip", "Edit this tip...", true), 200f));
			}
			if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewTip", "Add a new tip", true), new ToolTip(_locFile.Get("Button_NewTip_Tip", "Add a tip", true), 200f)))
			{
				// Added during the GUI pass after the loop has run, so the new tip's field first
				// appears on the next draw.
				this.Tips.Tips.Add(new LocalStringScraped("New tip"));
			}
		}

		public TipOfTheDayCollection Tips { get; set; } = new TipOfTheDayCollection();

		public class TipOfTheDayCollection
		{
			public List<LocalStringScraped> Tips { get; set; } = new List<LocalStringScraped>();
		}
	}
}
