/*
 * Mod component that names an asset bundle file: Flush rebuilds its loader from the assets folder
 * and that name, and the editor GUI shows the component id and edits the name.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;
using SeltaVel.Core.Unity;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class AssetBundleDefinition : ModComponentAbstract
    {
        /// <summary>
        /// Shared by all instances and loaded once by the static constructor.
        /// </summary>
        public static ILocFile _locFile;

        static AssetBundleDefinition()
        {
            _locFile = Loc.GetFile("Modding_Types_AssetBundleDefinition");
        }

        public string AssetFileName { get; set; } = "MyBundle";

        /// <summary>
        /// Skipped by JSON, so after loading or renaming it is only rebuilt when Flush runs.
        /// </summary>
        [JsonIgnore]
        public BundleLoader Loader;

        public override void Flush()
        {
            // The base flush runs first, before AssetsFolderWithSlash is read for the new loader.
            base.Flush();
            Loader = new BundleLoader(AssetsFolderWithSlash, AssetFileName);
        }

        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_Identifier", "Asset bundle identifier"), ComponentId, true, null, new ToolTip(_locFile.Get("Display_Identifier_Tip", "Copying and pasting the identifier to use it in code easily."), 200f));
            base.GuiEditor();
            AssetFileName = MapEditorGuiCommon.StringEditor(_locFile.Get("Filename", "Bundle file name (no extension)"), AssetFileName, new ToolTip(_locFile.Get("Filename_tip", "The filename of the bundle relative to the mod's Assets folder"), 200f));
        }
    }
}
