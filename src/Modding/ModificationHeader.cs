/*
 * Defines the header component that names a mod, records its authors and version, and draws its
 * editor fields. All text is read from one localisation file, which the static constructor loads
 * once before any header is used. A new header starts with the current profile's name in the
 * authors text, and is neither core nor disabled.
 */
using static SeltaVel.Core.Constants.Get;
using SeltaVel.Core.Id;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using Newtonsoft.Json;
using System;

namespace SeltaVel.Modding
{
    public class ModificationHeader : ModComponentAbstract
    {
        /// <summary>
        /// Shared by every header, so the labels and the default authors text come from one place.
        /// </summary>
        public static ILocFile _locFile;
        static ModificationHeader()
        {
            _locFile = Loc.GetFile("Modding_ModificationHeader");
        }

        /// <summary>
        /// Core and Disabled are excluded from JSON, so they keep their default false after loading
        /// unless other code sets them.
        /// </summary>
        [JsonIgnore]
        public bool Core { get; set; }

        [JsonIgnore]
        public bool Disabled { get; set; }

        public string Authors { get; set; }

        /// <summary>
        /// Version is a Guid rather than a number, so versions are compared for equality and cannot
        /// be ordered.
        /// </summary>
        public Guid Version { get; set; }

        public ModificationHeader(string name, string directoryWithTrailingSlash)
        {
            ComponentId.Name = name;
            // Builds the default authors text by putting the profile's name into a localised
            // template.
            Authors = _locFile.Format("String_AuthorsInclude", "Authors include {0}", ProfilePaths.GetSteamName());
            ModDirectoryWithSlash = directoryWithTrailingSlash;
            Core = false;
            Disabled = false;
        }

        public override void GuiEditor()
        {
            // Draws the identifier first, then the base component's fields, then the authors
            // field, so the editor shows them in that order.
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_Identifier", "Identifier"), ComponentId, true, null, new ToolTip(_locFile.Get("Display_Identifier_Tip", "The MOD's unique identifier"), 200f));
            base.GuiEditor();
            // The edited value is written back each frame, so a change in the text field updates
            // Authors at once.
            Authors = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Authors", "Authors: "), Authors, new ToolTip(_locFile.Get("Input_Authors_Tip", "Add authorship details here."), 200f));
        }
    }
}
