/*
 * Describes one sub object placed inside a block: a component-ID reference, two flags for block
 * coloring and decorative use, and a local position and rotation. The constructor gives new
 * entries an empty reference with painting on, Copy duplicates every field into a new instance,
 * and GuiEntry draws editor controls on each GUI pass, writing the edited position and rotation
 * back only after all three axes of each have been processed.
 */
using SeltaVel.Core.Id;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Ui.Elements;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Modding.Types.Helpful
{
    public class SubObjectReference
    {
        public static ILocFile _locFile;

        public bool PaintWithBlock { get; set; }
        public bool DecorativeOnly { get; set; }

        public ReferenceToComponentId ObjectReference { get; set; }

        public Vector3    LocalPosition { get; set; }
        public Quaternion LocalRotation { get; set; }

        static SubObjectReference()
        {
            _locFile = Loc.GetFile("Modding_Types_Helpful_SubObjectReference");
        }


        public SubObjectReference()
        {
            // The reference starts as a fresh ReferenceToComponentId rather than null, so GuiEntry
            // and Copy can dereference it straight away.
            ObjectReference = new ReferenceToComponentId();
            PaintWithBlock  = true;
            DecorativeOnly  = false;
        }


        public SubObjectReference Copy()
        {
            // Vector3 and Quaternion are Unity structs, so these assignments copy the values.
            return new SubObjectReference
            {
                PaintWithBlock  = PaintWithBlock,
                DecorativeOnly  = DecorativeOnly,
                ObjectReference = ObjectReference.Copy(),
                LocalPosition   = LocalPosition,
                LocalRotation   = LocalRotation
            };
        }


        public void GuiEntry()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_ObjectReference", "Object Reference"), ObjectReference.Reference, true, t => ObjectReference.Reference = t, new ToolTip(_locFile.Get("Display_ObjectReference_Tip", "Paste in here the component ID of an ObjectDefinition."), 200f), () => ObjectReference.ClearReference());
            PaintWithBlock = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_ColorThisSubobject", "Color this SubObject with the color of the block"), PaintWithBlock, new ToolTip(_locFile.Get("Toggle_ColorThisSubobject_Tip", "Check it to paint the SubObject with the same color as the block it is attached to"), 200f));
            DecorativeOnly = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_SubobjectOnlyDecorative", "Is this SubObject only decorative?"), DecorativeOnly, new ToolTip(_locFile.Get("Toggle_SubobjectOnlyDecorative_Tip", "A decorative SubObject will be drawn automatically, without having to do anything special in the code"), 200f));
            // Vector3 is a struct and the property returns a copy, so components cannot be set
            // through LocalPosition directly; the lambdas below write into this local copy
            // instead.
            var localPosition = LocalPosition;
            // Steps by 0.1, and the clamp lambda keeps the value within -100 to 100, so typing 150
            // stores 100.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalX", "Local X (+Right -Left)"), localPosition.x, 3, t => t          = t - 0.1f, t => t            = t + 0.1f, s => s.ReturnIfSuccess(0f), t => Mathf.Clamp(t, -100f, 100f), t => localPosition.x = t, new ToolTip(_locFile.Get("Option_LocalX_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f));
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalY", "Local Y (+Up -Down)"), localPosition.y, 3, t => t           = t - 0.1f, t => t            = t + 0.1f, s => s.ReturnIfSuccess(0f), t => Mathf.Clamp(t, -100f, 100f), t => localPosition.y = t, new ToolTip(_locFile.Get("Option_LocalY_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f));
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalZ", "Local Z (+Forward -Back)"), localPosition.z, 3, t => t = t - 0.1f, t => t = t + 0.1f, s => s.ReturnIfSuccess(0.0f), t => Mathf.Clamp(t, -100f, 100f), t => localPosition.z = t, new ToolTip(_locFile.Get("Option_LocalZ_Tip", "Adjust the local position of the object in the block. 0,0,0 is the center of the block."), 200f));
            // Writing the local copy back here commits all three axis edits at once; without it
            // the changes would be lost when the method returns.
            LocalPosition  = localPosition;

            // eulerAngles returns each angle in the 0 to 360 range, so a roll entered as -10 is
            // stored in the quaternion and reads back as 350 on the next pass.
            var localRotation = LocalRotation.eulerAngles;
            // Angles step by one degree and are clamped to -360 to 360 before the quaternion is
            // rebuilt.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalPitch", "Local Pitch (+Down -Up)"), localRotation.x, 3, t => t = t - 1f, t => t = t + 1f, s => s.ReturnIfSuccess(0f), t => Mathf.Clamp(t, -360f, 360f), t => localRotation.x = t, new ToolTip(_locFile.Get("Option_LocalPitch_Tip", "Adjust the local rotation of the object in the block. 0,0,0 is straight ahead. Units are degrees."), 200f));
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalYaw", "Local Yaw (+Right -Left)"), localRotation.y, 3, t => t = t - 1f, t => t = t + 1f, s => s.ReturnIfSuccess(0f), t => Mathf.Clamp(t, -360f, 360f), t => localRotation.y = t, new ToolTip(_locFile.Get("Option_LocalYaw_Tip", "Adjust the local rotation of the object in the block. 0,0,0 is straight ahead. Units are degrees."), 200f));
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_LocalRoll", "Local Roll (+RightRoll -LeftRoll)"), localRotation.z, 3, t => t = t - 1f, t => t = t + 1f, s => s.ReturnIfSuccess(0f), t => Mathf.Clamp(t, -360f, 360f), t => localRotation.z = t, new ToolTip(_locFile.Get("Option_LocalRoll_Tip", "Adjust the local rotation of the object in the block. 0,0,0 is straight ahead. Units are degrees."), 200f));
            // The rotation is rebuilt from the three angles on every pass, even when nothing
            // changed; a Euler triple can read back as a different equivalent one, such as a pitch
            // of 100 showing as 80, 180, 180.
            LocalRotation  = Quaternion.Euler(localRotation.x, localRotation.y, localRotation.z);
        }
    }
}
