/*
 * Adds the player mods folder, the streaming assets folder and folders for single mods to the core
 * mods folder of ImportantPaths, all under the game folder.
 */
namespace SeltaVel.Core.Constants
{
    public class PermanentFolders : ImportantPaths
    {
        /// <summary>
        /// The player mods folder: &lt;game&gt;/Mods.
        /// </summary>
        public GamePath RootModDir()
        {
            // A new GamePath is built on every call, so a later change to Get.GameFolder takes
            // effect at once.
            return GameDir().Append("Mods");
        }

        /// <summary>
        /// The streaming assets folder: &lt;game&gt;/StreamingAssets.
        /// </summary>
        public GamePath StreamingDir()
        {
            return GameDir().Append("StreamingAssets");
        }

        public GamePath GetSpecificModDir(string modName)
        {
            // Append trims a leading '/' or '\\' from modName, so "/MyMod" still lands under Mods.
            return RootModDir().Append(modName);
        }

        public GamePath GetSpecificCoreModDir(string modName)
        {
            // Same as GetSpecificModDir, but under CoreMods.
            return CoreModDir().Append(modName);
        }
    }
}
