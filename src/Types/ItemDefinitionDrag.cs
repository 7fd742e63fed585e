/*
 * Holds one block's drag settings: a drag factor per axis for the positive and negative faces,
 * whether the block stops drag, clearance positions and a geometry. SetDragModel overwrites these
 * with BlockDragModelDictionary's defaults for a geometry. GuiEntry draws editor controls that
 * edit them in place each time it is called. GetDragDescription turns them into localised text,
 * and Copy duplicates them. JSON can supply clearance positions through two write-only private
 * properties that append non-zero vectors to the list. Every string comes from a single
 * localisation file loaded once by the static constructor, with the English text as fallback.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Help;
using SeltaVel.Core.Help.Strings;
using SeltaVel.Core.Types;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
    public class ItemDefinitionDrag
    {
        /// <summary>
        /// One localisation file is shared by all instances; the static constructor sets it before
        /// any instance is made.
        /// </summary>
        public static ILocFile _locFile;

        static ItemDefinitionDrag()
        {
            _locFile = Loc.GetFile("Modding_Types_Helpful_ItemDefinitionDrag");
        }

        /// <summary>
        /// A factor of 1 on every face means no reduction, so a freshly built instance reports
        /// DragFactorsModified as false and an empty description.
        /// </summary>
        public ItemDefinitionDrag()
        {
            DragStopper = true;
            DragFactorNeg = Vector3.one;
            DragFactorPos = Vector3.one;
            Geometry = BlockGeometry.Cuboid1m;
        }

        public ItemDefinitionDrag Copy()
        {
            // The clearance list is rebuilt rather than shared, so adding or removing positions on
            // the copy leaves the original's list untouched.
            return new ItemDefinitionDrag{DragClearancePositions = new List<Vector3i>(DragClearancePositions), DragFactorNeg = DragFactorNeg, DragFactorPos = DragFactorPos, DragStopper = DragStopper, ViewTheseOptions = ViewTheseOptions, Geometry = Geometry};
        }

        /// <summary>
        /// Setting either private property appends through AddClearancePosition instead of
        /// replacing a stored value, so a zero vector in JSON is dropped.
        /// </summary>
        [JsonProperty]
        private Vector3i DragClearancePositionOne
        {
            set { AddClearancePosition(value); }
        }

        [JsonProperty]
        private Vector3i DragClearancePositionTwo
        {
            set { AddClearancePosition(value); }
        }

        public Vector3 DragFactorNeg { get; set; }

        public Vector3 DragFactorPos { get; set; }

        public List<Vector3i> DragClearancePositions { get; set; } = new List<Vector3i>();

        [JsonIgnore]
        public bool DragFactorsModified
        {
            // This governs whether GuiEntry shows the clearance editors at all.
            get { return DragFactorPos != Vector3.one || DragFactorNeg != Vector3.one; }
        }

        public bool DragStopper { get; set; }

        public bool ViewTheseOptions { get; set; }

        public BlockGeometry Geometry { get; set; }

        /// <summary>
        /// A zero vector stands for "no clearance" and is skipped; duplicates are not checked here.
        /// </summary>
        public void AddClearancePosition(Vector3i vec)
        {
            if (vec == Vector3i.zero)
            {
                return;
            }
            DragClearancePositions.Add(vec);
        }

        public string GetDragDescription()
        {
            string text = "";
            // With every factor at 1 the result is empty, so no clearance text is produced either,
            // even if positions are set.
            if (DragFactorPos == Vector3.one && DragFactorNeg == Vector3.one)
            {
                return "";
            }
            text = _locFile.Get("String_DragReduced", "\nDrag reduced to:\n");
            // The positive-face value is listed, and when the negative face is equal one combined
            // phrase covers both: Pos.z 0.5 with Neg.z 0.5 gives "0.5 front and back", while Neg.z
            // 0.8 gives "0.5 front" here and "0.8 back" below.
            if (DragFactorPos.z < 1f)
            {
                if (DragFactorNeg.z == DragFactorPos.z)
                {
                    text += _locFile.Format("String_FrontAndBack", "<b>{0}</b> front and back ", DragFactorPos.z);
                }
                else
                {
                    text += _locFile.Format("String_Front", "<b>{0}</b> front ", DragFactorPos.z);
                }
            }
            if (DragFactorPos.y < 1f)
            {
                if (DragFactorNeg.y == DragFactorPos.y)
                {
                    text += _locFile.Format("String_TopAndBottom", "<b>{0}</b> top and bottom ", DragFactorPos.y);
                }
                else
                {
                    text += _locFile.Format("String_Top", "<b>{0}</b> top ", DragFactorPos.y);
                }
            }
            if (DragFactorPos.x < 1f)
            {
                if (DragFactorNeg.x == DragFactorPos.x)
                {
                    text += _locFile.Format("String_RightAndLeft", "<b>{0}</b> right and left ", DragFactorPos.x);
                }
                else
                {
                    text += _locFile.Format("String_Right", "<b>{0}</b> right ", DragFactorPos.x);
                }
            }
            // Negative faces are listed separately only when they differ from the positive face;
            // factors of 1 or more are never listed.
            if (DragFactorNeg.z < 1f && DragFactorPos.z != DragFactorNeg.z)
            {
                text += _locFile.Format("String_Back", "<b>{0}</b> back ", DragFactorNeg.z);
            }
            if (DragFactorNeg.y < 1f && DragFactorPos.y != DragFactorNeg.y)
            {
                text += _locFile.Format("String_Down", "<b>{0}</b> down ", DragFactorNeg.y);
            }
            if (DragFactorNeg.x < 1f && DragFactorPos.x != DragFactorNeg.x)
            {
                text += _locFile.Format("String_Left", "<b>{0}</b> left ", DragFactorNeg.x);
            }
            bool needsClearance = false;
            // The clearance heading is added only if at least one position has a non-zero
            // normalized value.
            foreach (Vector3i position in DragClearancePositions)
            {
                if (position.normalized != Vector3i.zero)
                {
                    needsClearance = true;
                    break;
                }
            }
            if (needsClearance)
            {
                text += _locFile.Get("String_Clearance", "\nClearance needed:\n");
                foreach (Vector3i position in DragClearancePositions)
                {
                    // Only positions whose normalized value equals one of the six unit directions
                    // add a word; any other direction adds nothing.
                    Vector3i direction = position.normalized;
                    if (direction == Vector3i.forward)
                    {
                        text += _locFile.Get("String_ClearanceForwards", "<b>forwards</b> ");
                    }
                    else if (direction == Vector3i.back)
                    {
                        text += _locFile.Get("String_ClearanceBackwards", "<b>backwards</b> ");
                    }
                    else if (direction == Vector3i.right)
                    {
                        text += _locFile.Get("String_ClearanceRight", "<b>right</b> ");
                    }
                    else if (direction == Vector3i.left)
                    {
                        text += _locFile.Get("String_ClearanceLeft", "<b>left</b> ");
                    }
                    else if (direction == Vector3i.up)
                    {
                        text += _locFile.Get("String_ClearanceUp", "<b>up</b> ");
                    }
                    else if (direction == Vector3i.down)
                    {
                        text += _locFile.Get("String_ClearanceDown", "<b>down</b> ");
                    }
                }
            }
            return text;
        }

        public void SetDragModel(BlockGeometry geometry)
        {
            Vector3 dragNeg;
            Vector3 dragPos;
            bool dragStopper;
            Vector3i clearanceOne;
            Vector3i clearanceTwo;
            // Defaults are fetched for the geometry, and each factor is then passed through
            // Rounding.R4 before being stored.
            BlockDragModelDictionary.GetDragDirections(geometry, out dragNeg, out dragPos, out dragStopper, out clearanceOne, out clearanceTwo);
            dragPos.x = Rounding.R4(dragPos.x);
            dragPos.y = Rounding.R4(dragPos.y);
            dragPos.z = Rounding.R4(dragPos.z);
            dragNeg.x = Rounding.R4(dragNeg.x);
            dragNeg.y = Rounding.R4(dragNeg.y);
            dragNeg.z = Rounding.R4(dragNeg.z);
            DragFactorPos = dragPos;
            DragFactorNeg = dragNeg;
            DragStopper = dragStopper;
            // The list is cleared first because the two clearance setters append; a zero clearance
            // from the dictionary is dropped, leaving fewer than two entries.
            DragClearancePositions.Clear();
            DragClearancePositionOne = clearanceOne;
            DragClearancePositionTwo = clearanceTwo;
            Geometry = geometry;
        }

        public void GuiEntry()
        {
            // GuiEntry is meant to be called again on each redraw; every control is handed the
            // current value and its result is written straight back.
            DragStopper = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_DragBlocker", "Drag blocker"), DragStopper, new ToolTip(_locFile.Get("Toggle_DragBlocker_Tip", "If untoggled then blocks behind this block can contribute a higher drag level than this block contributes. An example of a block that should not block drag would be a wing."), 200f));
            // Vector3 is a struct, so the lambdas below edit this local copy, and the copy must be
            // assigned back afterwards or the edits are lost.
            Vector3 dragFactorNeg = DragFactorNeg;
            // Each factor steps by 0.05, typed text that fails to parse becomes 1, and results are
            // clamped to 0 through 10, so 0.98 plus one step gives 1.03.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromLeft", "Drag from left"), dragFactorNeg.x, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorNeg.x = t;
            }, new ToolTip(_locFile.Get("Option_DragFromLeft_Tip", "Drag factor from the left hand side of the block. Low means low drag."), 200f), false);
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromDown", "Drag from down"), dragFactorNeg.y, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorNeg.y = t;
            }, new ToolTip(_locFile.Get("Option_DragFromDown_Tip", "Drag factor from the under side of the block. Low means low drag."), 200f), false);
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromBack", "Drag from back"), dragFactorNeg.z, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorNeg.z = t;
            }, new ToolTip(_locFile.Get("Option_DragFromBack_Tip", "Drag factor from the back side of the block. Low means low drag."), 200f), false);
            DragFactorNeg = dragFactorNeg;
            // The positive face works the same way as the negative one: a local copy, three
            // editors, then a write-back.
            Vector3 dragFactorPos = DragFactorPos;
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromRight", "Drag from right"), dragFactorPos.x, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorPos.x = t;
            }, new ToolTip(_locFile.Get("Option_DragFromRight_Tip", "Drag factor from the right hand side of the block. Low means low drag."), 200f), false);
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromAbove", "Drag from above"), dragFactorPos.y, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorPos.y = t;
            }, new ToolTip(_locFile.Get("Option_DragFromAbove_Tip", "Drag factor from the upper side of the block. Low means low drag."), 200f), false);
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_DragFromFront", "Drag from front"), dragFactorPos.z, 5, delegate(float t)
            {
                t -= 0.05f;
                return t;
            }, (float t) => t + 0.05f, (StringToNumConversion s) => s.ReturnIfSuccess(1f), (float t) => Mathf.Clamp(t, 0f, 10f), delegate(float t)
            {
                dragFactorPos.z = t;
            }, new ToolTip(_locFile.Get("Option_DragFromFront_Tip", "Drag factor from the front side of the block. Low means low drag."), 200f), false);
            DragFactorPos = dragFactorPos;
            // Clearance positions can only be edited while some factor differs from 1.
            if (DragFactorsModified)
            {
                for (int i = 0; i < DragClearancePositions.Count; i++)
                {
                    // Each entry is copied, edited one axis at a time in steps of 1 with failed
                    // parses becoming 0, cast to int (2.7 becomes 2, -2.7 becomes -2), and stored
                    // back at index i.
                    Vector3i vector = DragClearancePositions[i];
                    MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Format("Option_BlockerRightPosition", "Blocker {0} Right Position", i), vector.x, 0, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => t, delegate(float t)
                    {
                        vector.x = (int)t;
                    }, new ToolTip(_locFile.Get("Option_BlockerRightPosition_Tip", "This position must be clear of other DragBlocker blocks for the drag reduction to work. Leave as 0,0,0 to have no effect. Coordinate scheme is relative to this block's right, up and forwards direction."), 200f), false);
                    MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Format("Option_BlockerUpPosition", "Blocker {0} Up Position", i), vector.y, 0, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => t, delegate(float t)
                    {
                        vector.y = (int)t;
                    }, new ToolTip(_locFile.Get("Option_BlockerUpPosition_Tip", "This position must be clear of other DragBlocker blocks for the drag reduction to work. Leave as 0,0,0 to have no effect. Coordinate scheme is relative to this block's right, up and forwards direction."), 200f), false);
                    MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Format("Option_BlockerForwardPosition", "Blocker {0} Forward Position", i), vector.z, 0, (float t) => t - 1f, (float t) => t + 1f, (StringToNumConversion s) => s.ReturnIfSuccess(0f), (float t) => t, delegate(float t)
                    {
                        vector.z = (int)t;
                    }, new ToolTip(_locFile.Get("Option_BlockerForwardPosition_Tip", "This position must be clear of other DragBlocker blocks for the drag reduction to work. Leave as 0,0,0 to have no effect. Coordinate scheme is relative to this block's right, up and forwards direction."), 200f), false);
                    DragClearancePositions[i] = vector;
                }
                if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_AddNewBlocker", "Add new blocker"), new ToolTip(_locFile.Get("Button_AddNewBlocker_Tip", "Add a new drag clearance position"), 200f)))
                {
                    // The new entry is added directly as zero, bypassing AddClearancePosition,
                    // which would drop it; GetDragDescription ignores it until it is edited.
                    DragClearancePositions.Add(Vector3i.zero);
                }
                if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_RemoveUselessBlockers", "Remove useless blockers"), new ToolTip(_locFile.Get("Button_RemoveUselessBlockers_Tip", "Remove zeros and duplicates"), 200f)))
                {
                    // Duplicates and zeros are removed into a new list, so
                    // [(0,0,1),(0,0,1),(0,0,0)] becomes [(0,0,1)].
                    DragClearancePositions = DragClearancePositions.Distinct().Where(x => x != Vector3i.zero).ToList();
                }
            }
            // Picking a geometry only changes Geometry; the drag factors stay as they are until
            // the button below is pressed.
            ModdingDropDowns.DDM_BlockGeometry.List((BlockGeometry t) => Geometry == t, delegate(BlockGeometry t)
            {
                Geometry = t;
            });
            // The button applies the defaults for the currently selected geometry, overwriting
            // factors, stopper and clearance positions.
            if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_ApplyDefaultDrag", "Apply default drag for the {0} Geometry profile", new object[]{Geometry.ToString()}), new ToolTip("Apply a standard drag configuration as per those used in the base game.", 200f)))
            {
                SetDragModel(Geometry);
            }
        }
    }
}
