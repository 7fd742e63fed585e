/*
 * Describes a UI image that mod content refers to by its component id, with a resource name, short
 * code, texture source, face-part flags and hidden/AI flags, all editable in the map editor GUI.
 * Flush reloads the images: for the Resources source it starts two coroutines, one for the base
 * image and one for a mouse-over image, and each stores its texture and sets its returned flag
 * when done. The textures and flags are excluded from JSON, so they exist only once Flush has run.
 */
using System;
using System.Collections;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Helper;
using SeltaVel.Ui.Consoles.Interfaces;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using UnityEngine;

namespace SeltaVel.Modding.Types
{
    public class UiElementDefinition : ModComponentAbstract, IUiElement, ITexSource
    {
        /// <summary>
        /// Shared by all instances and loaded once in the static constructor; every label and
        /// tooltip below is read from it, with an English fallback text.
        /// </summary>
        public static ILocFile             _locFile;
        public        string StringIdentififer { get; set; }
        public        ModSource Source { get; set; }
        public        string ShortCode { get; set; }
        public        bool   IsAvailableForAi { get; set; } = true;

        static UiElementDefinition()
        {
            _locFile = Loc.GetFile("Modding_Types_UiElementDefinition");
        }

        /// <summary>
        /// Defaults: placeholder identifier, Resources as source, and "ico" as short code.
        /// </summary>
        public UiElementDefinition()
        {
            StringIdentififer = "String Identifier Here";
            Source            = ModSource.Resources;
            ShortCode         = "ico";
        }

        public bool IsEye { get; set; }

        public bool IsNose { get; set; }

        public bool IsMouth { get; set; }

        public bool IsFace { get; set; }


        /// <summary>
        /// True when any one of the four face-part flags is set; IsNotPartOfAFace is its negation.
        /// </summary>
        public bool IsPartOfAFace => IsEye || IsNose || IsMouth || IsFace;

        public bool IsNotPartOfAFace => !IsPartOfAFace;

        public bool IsTaggedAsUnselectable { get; set; }


        /// <summary>
        /// Draws, in order, the id display, the base editor, text fields, source dropdown, toggles,
        /// Flush button and previews; each editor call returns the possibly edited value, which is
        /// assigned straight back.
        /// </summary>
        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_UiElementIdentifier", "Ui Element Identifier"), ComponentId, true, null, new ToolTip(_locFile.Get("Display_UiElementIdentifier_Tip", "Use this in your code to show the UI Element"), 200f));

            base.GuiEditor();

            StringIdentififer = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Filename&Extension", "Filename&Extension or Url"), StringIdentififer, new ToolTip(_locFile.Get("Input_Filename&Extension_Tip", "Set the filename (if in filename mode) or URL (if in url mode) of the audio clip. Literally just the filename and extension- no path information needed. Format should be .wav but you can test some other formats as well."), 200f));
            ShortCode = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_ShortCode", "Short code"), ShortCode, new ToolTip(_locFile.Get("Input_ShortCode_Tip", "A short ideally unique code.. used in the user interface when selecting an icon."), 200f));

            // The first lambda marks the current Source as selected, the second writes the chosen
            // value back.
            ModdingDropDowns.DDM_ModSourceTextures.List(t => Source == t, t => Source = t);

            IsTaggedAsUnselectable = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsHidden", "Is hidden?"), IsTaggedAsUnselectable, new ToolTip(_locFile.Get("Toggle_IsHidden_Tip", "Should be hidden?"), 200f));
            IsFace                 = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsFace", "Is FACE?"),     IsFace,               new ToolTip(_locFile.Get("Toggle_IsFace_Tip", "Should be selectable as a citizen face?"), 200f));
            IsEye                  = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsEye", "Is EYE?"),       IsEye,                new ToolTip(_locFile.Get("Toggle_IsEye_Tip", "Should be selectable as a citizen eye?"), 200f));
            IsNose                 = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsNose", "Is NOSE?"),     IsNose,               new ToolTip(_locFile.Get("Toggle_IsNose_Tip", "Should be selectable as a citizen nose?"), 200f));
            IsMouth                = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_IsMouth", "Is MOUTH?"),   IsMouth,              new ToolTip(_locFile.Get("Toggle_IsMouth_Tip", "Should be selectable as a citizen mouth?"), 200f));
            IsAvailableForAi       = MapEditorGuiCommon.BoolEditor(_locFile.Get("Toggle_AiRoutines", "Is available for AI routines?"),   IsAvailableForAi, new ToolTip(_locFile.Get("Toggle_AiRoutines_Tip", "Should be selectable as an AI routine?"), 200f));


            // Editing the identifier or source reloads nothing by itself; the images change only
            // when Flush runs, for example from this button.
            if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Flush", "Flush"), new ToolTip(_locFile.Get("Button_Flush_Tip", "Reload the image from the path it is currently at"), 200f)))
            {
                Flush();
            }

            // Both previews are empty until the coroutines started by Flush have assigned the
            // textures.
            GUILayout.BeginHorizontal();
            GUILayout.Box(new GUIContent(_locFile.Get("Box_Texture", "Texture"), Texture), R_Ui.SO_MapEditor.Get().STYLE_Texture);
            GUILayout.FlexibleSpace();
            GUILayout.Box(new GUIContent(_locFile.Get("Box_TextureMouseOver", "Texture (Mouse Over)"), TextureMouseOver), R_Ui.SO_MapEditor.Get().STYLE_Texture);
            GUILayout.EndHorizontal();
        }

        /// <summary>
        /// Becomes true when the base load finishes, even if no texture was found, and stays true
        /// across later Flush calls.
        /// </summary>
        [JsonIgnore]
        public bool TextureReturned { get; private set; }

        [JsonIgnore]
        public bool TextureMouseOverReturned { get; private set; }

        [JsonIgnore]
        public Texture2D Texture { get; private set; }

        [JsonIgnore]
        public Texture2D TextureMouseOver { get; private set; }

        public override void Flush()
        {
            base.Flush();

            // Under unit tests no coroutines start, so textures and returned flags keep their
            // current values.
            if (SeltaVel.Core.Constants.Get.IsUnitTesting)
            {
                return;
            }

            // Any other source starts no load in this method.
            if (Source == ModSource.Resources)
            {
                CoroutineLaunch.StartThisCoroutine(LoadAsync(StringIdentififer, false));
                // The mouse-over name is the identifier plus "Over", e.g. "ico_fire" loads
                // "ico_fireOver"; the two loads run independently and may finish in either order.
                CoroutineLaunch.StartThisCoroutine(LoadAsync(StringIdentififer + "Over", true));
            }
        }

        private IEnumerator LoadAsync(string filename, bool mouseOver)
        {
            ResourceRequest loader = Resources.LoadAsync<Texture2D>(filename);

            // Suspends the coroutine until the async load completes; it resumes on a later frame.
            yield return loader;

            if (mouseOver)
            {
                // A missing resource or a non-texture asset gives null here, yet the returned flag
                // is still set.
                TextureMouseOver         = loader.asset as Texture2D;
                TextureMouseOverReturned = true;
            }
            else
            {
                Texture         = loader.asset as Texture2D;
                TextureReturned = true;
            }

            // Checked after each load, so the fallback applies whichever coroutine ends last: if
            // the over load ends first with nothing found it copies Texture, still null, and is
            // filled again when the base load ends.
            if (TextureMouseOver == null)
            {
                TextureMouseOver = Texture;
            }
        }
    }
}
