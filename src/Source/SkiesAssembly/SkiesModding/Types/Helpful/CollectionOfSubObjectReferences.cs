/*
 * Holds an editable list of sub-object placements, each pairing a component ID with a local
 * position and rotation, and draws editor controls for them. Copy builds an independent list by
 * copying each entry, Add appends a placement from code, and GuiEntry, called on each GUI pass,
 * lets the user show or hide the entries, edit them, delete one or append a new one.
 */
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Id;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Modding.Types.Helpful
{
    public class CollectionOfSubObjectReferences
    {
        public static ILocFile _locFile;

        public bool ViewTheseOptions { get; set; }

        /// <summary>
        /// Reads the list directly, so it depends on SubObjects being non-null; the constructor
        /// sets an empty list, but the public setter can replace it.
        /// </summary>
        public int                       SubObjectCount => SubObjects.Count;
        public List <SubObjectReference> SubObjects     { get; set; }

        static CollectionOfSubObjectReferences()
        {
            _locFile = Loc.GetFile("Modding_Types_Helpful_CollectionOfSubObjectReferences");
        }

        public CollectionOfSubObjectReferences()
        {
            SubObjects = new List <SubObjectReference>();
        }
        
        public CollectionOfSubObjectReferences Copy()
        {
            // Each entry goes through its own Copy into a new list, so editing the copy's list or
            // its entries leaves this collection untouched.
            return new CollectionOfSubObjectReferences
            {
                ViewTheseOptions = ViewTheseOptions,
                SubObjects       = new List <SubObjectReference>(SubObjects.Select(x => x.Copy()))
            };
        }

        public void Add(ComponentId id, Vector3 localPosition, Quaternion localRotation)
        {
            // The new entry first runs SubObjectReference's constructor, so it starts with
            // PaintWithBlock true and DecorativeOnly false; the initializer then replaces its
            // empty ObjectReference.
            SubObjects.Add(new SubObjectReference
            {
                ObjectReference = new ReferenceToComponentId {Reference = id},
                LocalPosition   = localPosition,
                LocalRotation   = localRotation
            });
        }
        
        

        public void GuiEntry()
        {
            ViewTheseOptions = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_ObjectInfo", "View Sub Object Info"), ViewTheseOptions, new ToolTip(_locFile.Get("Toggle_ObjectInfo_Tip", "Use this stuff to easily spawn in sub objects like the blades of a propeller or the vane of a weather vane"), 200f));

            if (ViewTheseOptions)
            {
                foreach (SubObjectReference subObject in SubObjects)
                {
                    subObject.GuiEntry();

                    if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteThisReference", "Delete this reference to a sub object!"), new ToolTip(_locFile.Get("Button_DeleteThisReference_Tip", "Perminenently remove this sub object"), 200f)))
                    {
                        // Removing an item invalidates the List enumerator, and advancing it
                        // afterwards would throw; the break stops the loop first. Entries after
                        // the deleted one are not drawn on this pass.
                        SubObjects.Remove(subObject);
                        break;
                    }
                }

                if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewSubObjectReference", "Add a new sub object reference"), new ToolTip(_locFile.Get("Button_NewSubObjectReference_Tip", "Add a new sub object"), 200f)))
                {
                    SubObjects.Add(new SubObjectReference());
                }
            }
        }
    }
}
