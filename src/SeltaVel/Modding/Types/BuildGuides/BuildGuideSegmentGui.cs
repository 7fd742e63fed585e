/*
 * Edits the blocks of one guide stage in a fixed IMGUI window; the stage is the _focus handed in
 * when the GUI is activated. On each pass every GE entry gets a panel with a component-ID field,
 * three integer position editors clamped to -100..100, a rotation drop-down and a delete button.
 * Entries whose change type is Remove skip the ID and rotation editors. An add button appends a
 * default entry, and the close button deactivates the window. The constructor fills _ddm with the
 * three change-type choices.
 */
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Id;
using SeltaVel.Core.Types;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Localisation;

namespace SeltaVel.Modding.Types.BuildGuides
{
	public class BuildGuideSegmentGui : ThrowAwayObjectGui<GuideElement>
	{
		public static ILocFile _locFile = Loc.GetFile("Modding_Types_BuildGuides_BuildGuideSegmentGUI");

		/// <summary>
		/// Kept between passes so the scroll position survives each redraw.
		/// </summary>
		private Vector2 _scroll;

		private DropDownMenuAlt<GuideElement.GuideChangeType> _ddm = new DropDownMenuAlt<GuideElement.GuideChangeType>(TextAnchor.MiddleCenter);

		public BuildGuideSegmentGui()
		{
			// One item per change type: None affects this step only, Add carries the block into
			// later steps and Remove takes it out of this and later steps.
			_ddm.SetItems(new DropDownMenuAltItem<GuideElement.GuideChangeType>
			{
				ObjectForAction = GuideElement.GuideChangeType.None,
				Name = _locFile.Get("DropDown_ThisStepOnly", "This step only"),
				ToolTip = _locFile.Get("DropDown_ThisStepOnly_Tip", "The addition of this entry will add this block to this step only")
			}, new DropDownMenuAltItem<GuideElement.GuideChangeType>
			{
				ObjectForAction = GuideElement.GuideChangeType.Add,
				Name = _locFile.Get("DropDown_AllSubsequentSteps", "Add to this and all subsequent steps"),
				ToolTip = _locFile.Get("DropDown_AllSubsequentSteps_Tip", "The addition of this entry will add this block to this step and all subsequent steps (unless it is later removed)")
			}, new DropDownMenuAltItem<GuideElement.GuideChangeType>
			{
				ObjectForAction = GuideElement.GuideChangeType.Remove,
				Name = _locFile.Get("DropDown_RemoveAllSubsequentSteps", "Remove from this and all subsequent steps"),
				ToolTip = _locFile.Get("DropDown_ThisStepOnly_Tip2", "The addition of this entry will remove this block from this step and all subsequent steps (allowing something else to be added here later)")
			});
		}

		public override void OnGui()
		{
			GUILayout.BeginArea(new Rect(140f, 0f, 1000f, 800f), _locFile.Get("Area_ThisStage", "Blocks placed at this stage"), GUI.skin.window);
			_scroll = GUILayout.BeginScrollView(_scroll);
			int blockIndex = 0;
			// blockCount is adjusted when a block is deleted mid-loop, so the bound follows the
			// shrinking list.
			int blockCount = _focus.BlocksToPlace.Count;
			for (blockIndex = 0; blockIndex < blockCount; blockIndex++)
			{
				GuideElement.GE blockToPlace = _focus.BlocksToPlace[blockIndex];
				GUILayout.BeginVertical(_locFile.Format("GUI_Block", "Block {0}", blockIndex), R_Ui.SO_MapEditor.Get().STYLE_Panel);
				if (blockToPlace.ChangeType != GuideElement.GuideChangeType.Remove)
				{
					// The callback captures this iteration's blockToPlace, so a pasted ID is
					// written to the right entry.
					MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_BlockReference", "Block Reference"), blockToPlace.ItemReference.Reference, can_edit: true, delegate(ComponentId t)
					{
						blockToPlace.ItemReference.Reference = t;
					}, new ToolTip(_locFile.Get("Display_BlockReference_Tip", "Paste in here the ID of the ItemDefinition (block) you want to place"), 200f));
				}
				// LocalPosition is integer (Vector3i), so it is edited as a float Vector3 copy.
				// Each axis steps by 1 with the plus and minus buttons and is clamped, so typing
				// 150 becomes 100 and -250 becomes -100.
				Vector3 localPosition = (Vector3)blockToPlace.LocalPosition;
				MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalX", "Local X (+Right -Left)"), localPosition.x, 1, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => Mathf.Clamp(t, -100f, 100f), delegate(float t)
				{
					localPosition.x = t;
				}, new ToolTip(_locFile.Get("Option_LocalX_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f), disabled: false);
				MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalY", "Local Y (+Up -Down)"), localPosition.y, 1, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => Mathf.Clamp(t, -100f, 100f), delegate(float t)
				{
					localPosition.y = t;
				}, new ToolTip(_locFile.Get("Option_LocalY_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f), disabled: false);
				MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalZ", "Local Z (+Forward -Back)"), localPosition.z, 1, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => Mathf.Clamp(t, -100f, 100f), delegate(float t)
				{
					localPosition.z = t;
				}, new ToolTip(_locFile.Get("Option_LocalZ_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f), disabled: false);
				// Writes the edited copy back once all three axis callbacks have run; without it
				// the edits to the local Vector3 would be lost.
				blockToPlace.LocalPosition = (Vector3i)localPosition;
				if (blockToPlace.ChangeType != GuideElement.GuideChangeType.Remove)
				{
					// One rotation drop-down per block index. An option shows as selected when
					// Unity's approximate Quaternion equality matches the block's current
					// rotation.
					ModdingDropDowns.DDM_LocalRotations[blockIndex].List((Quaternion t) => blockToPlace.LocalRotation == t, delegate(Quaternion t)
					{
						blockToPlace.LocalRotation = t;
					});
				}
				if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteThisBlock", "Delete this block"), new ToolTip(_locFile.Get("Button_DeleteThisBlock_Tip", "Remove this block"), 200f)))
				{
					// The following block slides into this index; blockIndex-- makes the loop
					// revisit it, and blockCount-- keeps the bound in range.
					_focus.BlocksToPlace.Remove(blockToPlace);
					blockIndex--;
					blockCount--;
				}
				// Runs even after a delete so every BeginVertical stays paired for this pass.
				GUILayout.EndVertical();
			}
			if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_AddNewBlock", "Add new block"), new ToolTip(_locFile.Get("Button_AddNewBlock_Tip", "Add a new one"), 200f)))
			{
				// A new entry has change type None, identity rotation, an empty component
				// reference and the default position.
				_focus.BlocksToPlace.Add(new GuideElement.GE());
			}
			GUILayout.EndScrollView();
			if (GuiCommon.DisplayCloseButton(1000))
			{
				DeactivateGui();
			}
			// Closed after the close button so that button is drawn inside the area.
			GUILayout.EndArea();
		}

		public override void SetGuiSettings()
		{
			GuiSettings.ApplyBlur = true;
		}
	}
}
