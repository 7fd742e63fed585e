/*
 * Holds a build guide as a localisable display name, a voice-over path and an ordered list of
 * GuideElement stages, and draws its map-editor IMGUI. GuiEditor runs on every GUI pass. It edits
 * the ID and names, then walks the stages with per-step text fields and buttons to open
 * BuildGuideSegmentGui on a stage, duplicate it or delete it. When the shared capturer in
 * Configured.i.BuildGuides holds stages, three more buttons replace, merge or append them, and
 * each button then resets that shared capturer.
 */
using System.Collections.Generic;
using SeltaVel.Core.Id;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Localisation.Widgets;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Modding.Helper;
using SeltaVel.Core.Types;

namespace SeltaVel.Modding.Types.BuildGuides
{
	public class BuildGuideDefinition : ModComponentAbstract
	{
		public static ILocFile _locFile = Loc.GetFile("Modding_Types_BuildGuides_BuildGuideDefinition");

		public LocalStringScraped DisplayName { get; set; } = new LocalStringScraped("");

		public string VoiceOverLocation = "";

		public List<GuideElement> GuideStages { get; set; }

		/// <summary>
		/// Starts with an empty stage list so the editor loop and AddRange have a list to work on
		/// before anything is added.
		/// </summary>
		public BuildGuideDefinition()
		{
			GuideStages = new List<GuideElement>();
		}

		public override void PostLoadInitiate(ConfigurationManagerComponentLinker linker)
		{
			base.PostLoadInitiate(linker);
		}

		protected override void CalledOnDeserialise()
		{
			base.CalledOnDeserialise();
			// A deserialised guide whose display name has nothing worth scraping falls back to its
			// component ID name as the English text.
			if (!DisplayName.WorthScraping)
			{
				DisplayName.ScrapableEnglish = ComponentId.Name;
			}
		}

		public override void GuiEditor()
		{
			MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_BuildGuideComponentId", "Build Guide Component ID"), ComponentId, can_edit: true, null, new ToolTip(_locFile.Get("Display_BuildGuideComponentId_Tip", "Copy and paste this into the code somewhere to be able to find this build guide at run time. Otherwise just ignore it- it will be included in the in game build guide list automatically."), 200f));
			base.GuiEditor();
			GUILayout.Space(30f);
			DisplayName.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_DisplayName", "Display name"), DisplayName.ScrapableEnglish, new ToolTip(_locFile.Get("Input_DisplayName_Tip", "The localisable display name shown in game"), 200f));
			VoiceOverLocation = MapEditorGuiCommon.StringEditor("Voice over", VoiceOverLocation, new ToolTip("Define the path to the voice over clip (developers only)", 200f));
			// step and stepCount are adjusted inside the loop because the insert and delete
			// buttons change GuideStages during the same pass.
			int step = 0;
			int stepCount = GuideStages.Count;
			GuideElement guideElement;
			for (step = 0; step < stepCount; step++)
			{
				guideElement = GuideStages[step];
				guideElement.Name.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Format("Input_StepTitle", "Step {0} title: ", step), guideElement.Name.ScrapableEnglish, new ToolTip(_locFile.Get("Input_StepTitle_Tip", "The title could relate to the compenent being placed during this step of the build guide. i.e. 'The Firing Piece'"), 200f));
				guideElement.Description.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Format("Input_StepTextBody", "Step {0} text body: ", step), guideElement.Description.ScrapableEnglish, new ToolTip(_locFile.Get("Input_StepTextBody_Tip", "The text body could relate to the description of the compenent being placed during this step of the build guide"), 200f));
				guideElement.ExtraNote.ScrapableEnglish = MapEditorGuiCommon.StringEditor(_locFile.Format("Input_StepExtraNote", "Step {0} extra note : ", step), guideElement.ExtraNote.ScrapableEnglish, new ToolTip(_locFile.Get("Input_StepExtraNote_Tip", "Any additional information. Displayed in a smaller font size and should not be crucial to the understanding of the guide."), 200f));
				if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_OpenEditorForStep", "Open the editor for this step (which currently contains {0} blocks)", guideElement.BlocksToPlace.Count), new ToolTip(_locFile.Get("Button_OpenEditorForStep_Tip", "Brings up a sub GUI that allows editing of the components and where they are placed"), 200f)))
				{
					// The sub GUI is stacked and given this same GuideElement object, so its block
					// edits land directly in this guide's stage.
					new BuildGuideSegmentGui().ActivateGui(guideElement, GuiActivateType.Stack);
				}
				if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewStep", "Insert a new step here- copy the last step"), new ToolTip(_locFile.Get("Button_NewStep_Tip", "Copies the step above and inserts it below"), 200f)))
				{
					// The copy goes in at index step and pushes the current stage to step+1.
					// DeepCopy clears the copy's localisation keys and identifier so the two
					// stages do not share them.
					GuideStages.Insert(step, guideElement.DeepCopy());
					// Skips past the pushed-down original. Example: with [A,B] and step 0, the
					// list becomes [A',A,B], step becomes 1 (A), and the loop moves on to 2 (B)
					// with stepCount 3.
					step++;
					stepCount++;
				}
				if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteThisElement", "Delete this element."), new ToolTip(_locFile.Get("Button_DeleteThisElement_Tip", "Permanently deletes this stage."), 200f)))
				{
					// After removal the next stage slides into this index. Decrementing step makes
					// the loop revisit the index, for example [A,B,C] deleting at 1 gives [A,C]
					// and C is drawn next, and stepCount is reduced to match the shorter list.
					GuideStages.RemoveAt(step);
					step--;
					stepCount--;
				}
			}
			if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_BlankOneOn", "Add a blank one on the end"), new ToolTip(_locFile.Get("Button_BlankOneOn_Tip", "Inserts a blank stage here."), 200f)))
			{
				GuideStages.Add(new GuideElement(_locFile.Get("Element_ExtraStage", "Extra stage")));
			}
			// The capturer is shared state outside this guide; these buttons appear only while it
			// holds at least one stage.
			if (Configured.i.BuildGuides.Capturer.GuideStages.Count > 0)
			{
				if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_PasteInCapturedGuide", "Paste in captured guide"), new ToolTip(_locFile.Get("Button_PasteInCapturedGuide_Tip", "You've captured some build guide stages- click here to insert them in their entirety. This action will wipe your captured build guide leaving you free to capture another. You can also wipe it by holding the capture button down for 3 seconds when in game."), 200f)))
				{
					// The stages are copied into a new list before Reset, so the guide keeps its
					// own list object rather than the capturer's. The elements themselves are the
					// same references.
					GuideStages = new List<GuideElement>(Configured.i.BuildGuides.Capturer.GuideStages);
					Configured.i.BuildGuides.Capturer.Reset();
				}
				if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_PasteInCapturedGuideLeaveHeaders", "Paste in captured guide block content, leave headers and descriptions alone"), new ToolTip(_locFile.Get("Button_PasteInCapturedGuideLeaveHeaders_Tip", "You've captured some build guide but you want to keep the existing headers and titles (where possible). Click here to do that. This action will wipe your captured build guide, leaving you free to capture another. You can also wipe it by holding the capture button down for 3 seconds when in game."), 200f)))
				{
					// MergeIn is given the guide's existing list to merge into; according to the
					// button label, headers and descriptions are kept where possible.
					Configured.i.BuildGuides.Capturer.MergeIn(GuideStages);
					Configured.i.BuildGuides.Capturer.Reset();
				}
				if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_AddCapturedGuide", "Add captured guide to end"), new ToolTip(_locFile.Get("Button_AddCapturedGuide_Tip", "You've captured some build guide and want to add it on the end of the existing guide content"), 200f)))
				{
					// AddRange appends the capturer's element references to the end of the guide,
					// then the capturer is reset.
					GuideStages.AddRange(Configured.i.BuildGuides.Capturer.GuideStages);
					Configured.i.BuildGuides.Capturer.Reset();
				}
			}
		}
	}
}
