/*
 * Describes sounds tied to a modded item. SoundClipReference holds a component-ID reference plus
 * volume, minimum distance, pitch and priority, and the collection class keeps a list of them.
 * Both draw editor controls on each GUI pass: the collection hands each entry's fields to that
 * entry's GuiEditor and handles deletion and appending itself. Copy on either class produces a
 * copy whose list and entries are separate objects from the source, and AddReference lets code
 * append an entry for a given Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Effects.SoundSystem;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Modding.Types.Helpful
{
    /// <summary>
    ///     A reference to a moded AudioClip AudioClipDefinition and various options to play it
    /// </summary>
    public class SoundClipReference
    {
        /// <summary>
        /// Loaded once by the static constructor before the type is first used, and shared by every
        /// instance for its label and tooltip text.
        /// </summary>
        public static ILocFile _locFile;

        public ReferenceToComponentId SoundReference { get; set; } = new ReferenceToComponentId();
        public float                  Volume         { get; set; } = 1.0f;
        public float                  MinDistance    { get; set; } = 5f;
        public float                  Pitch          { get; set; } = 1f;
        /// <summary>
        /// Defaults for a new reference: volume 1, minimum distance 5, pitch 1 and ShouldHear
        /// priority.
        /// </summary>
        public SoundPriority          Priority       { get; set; } = SoundPriority.ShouldHear;

        static SoundClipReference()
        {
            _locFile = Loc.GetFile("Modding_Types_Helpful_SoundClipReference");
        }

        public SoundClipReference Copy()
        {
            return new SoundClipReference
            {
                SoundReference = SoundReference.Copy(),
                Volume         = Volume,
                MinDistance    = MinDistance,
                Pitch          = Pitch,
                Priority       = Priority
            };
        }

        public void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_AudioclipReference", "AudioClip Reference"), SoundReference.Reference, true, t => SoundReference.Reference = t, new ToolTip(_locFile.Get("Display_AudioclipReference_Tip", "Paste an AudioClipDefinition reference in here!"), 200f), () => SoundReference.ClearReference());
            // The minus and plus lambdas step by 0.1, and the Mathf.Clamp01 lambda keeps the value
            // within 0 to 1, so 1.0 plus one step gives 1.1, which clamps back to 1.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_Volume", "Volume"), Volume, 2, t => t = t - 0.1f, t => t = t + 0.1f, s => s.ReturnIfSuccess(1f), t => Mathf.Clamp01(t), t => Volume = t, new ToolTip(_locFile.Get("Option_Volume_Tip", "Adjust the volume multiplier between 0 and 1"), 200f));
            // Steps by whole units; the clamp lambda limits the value to 1 to 10000, so typing 0
            // gives 1.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_MinimumDistance", "Minimum Distance (Loudness!)"), MinDistance, 0, t => t = t - 1f, t => t    = t + 1f, s => s.ReturnIfSuccess(1f), t => Mathf.Clamp(t, 1f, 10000f), t => MinDistance = t, new ToolTip(_locFile.Get("Option_MinimumDistance_Tip", "Essentially this increases the distance at which the sound can be heard"), 200f));
            // Pitch steps by 1 but is clamped to 0.1 to 10; for example 0.3 passed to the clamp
            // stays 0.3, while -0.7 becomes 0.1.
            MapEditorGuiCommon.EditAttributePlusMinus(_locFile.Get("Option_Pitch", "Pitch"), Pitch, 0, t => t = t - 1f, t => t = t + 1f, s => s.ReturnIfSuccess(1f), t => Mathf.Clamp(t, 0.1f, 10f), t => Pitch = t, new ToolTip(_locFile.Get("Option_Pitch_Tip", "Essentially this increases the distance at which the sound can be heard"), 200f));

            // The first lambda tells the dropdown which SoundPriority is currently selected; the
            // second stores the one the user picks.
            ModdingDropDowns.DDM_SoundPriority.List(t => Priority == t, t => Priority = t);
        }
    }

    /// <summary>
    ///     Collection of sound references
    /// </summary>
    [Serializable]
    public class SoundClipReferencecCollection
    {
        public static ILocFile _locFile;

        public bool ViewTheseOptions { get; set; }

        public List <SoundClipReference> Sounds { get; set; }

        public int SoundCount => Sounds.Count;

        static SoundClipReferencecCollection()
        {
            _locFile = Loc.GetFile("Modding_Types_Helpful_SoundClipReference_cCollection");
        }


        public SoundClipReferencecCollection()
        {
            Sounds = new List <SoundClipReference>();
        }


        public SoundClipReferencecCollection Copy()
        {
            // Same approach as the element type: a new list filled with each SoundClipReference's
            // own Copy.
            return new SoundClipReferencecCollection {ViewTheseOptions = ViewTheseOptions, Sounds = new List <SoundClipReference>(Sounds.Select(x => x.Copy()))};
        }


        public void GuiEntry()
        {
            ViewTheseOptions = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_ShowAssociatedSounds", "Show Associated Sounds"), ViewTheseOptions, new ToolTip(_locFile.Get("Toggle_ShowAssociatedSounds_Tip", "Show and add associated sounds to this item"), 200f));

            if (ViewTheseOptions)
            {
                foreach (SoundClipReference sound in Sounds)
                {
                    sound.GuiEditor();

                    if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteThisSoundReference", "Delete this sound reference!"), new ToolTip(_locFile.Get("Button_DeleteThisSoundReference_Tip", "Perminenently remove this reference to the AudioClipDefinition"), 200f)))
                    {
                        // Removing from Sounds invalidates the enumerator; the break that follows
                        // ends the loop before it advances, which would otherwise throw, and the
                        // remaining sounds are not drawn this pass.
                        Sounds.Remove(sound);
                        break;
                    }
                }

                if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewAssociation", "Add a new association to a sound"), new ToolTip(_locFile.Get("Button_NewAssociation_Tip", "Add a new association to an AudioClipDefinition"), 200f)))
                {
                    // New entries take the defaults from SoundClipReference's property
                    // initializers.
                    Sounds.Add(new SoundClipReference());
                }
            }
        }


        /// <summary>
        /// Returns the added entry so the caller can adjust volume, pitch or priority after it is
        /// already in Sounds.
        /// </summary>
        public SoundClipReference AddReference(Guid guid)
        {
            var reference = new SoundClipReference();
            reference.SoundReference = new ReferenceToComponentId(guid);
            Sounds.Add(reference);
            return reference;
        }
    }
}
