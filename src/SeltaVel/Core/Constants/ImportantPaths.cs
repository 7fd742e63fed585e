/*
 * Builds absolute folder paths under Get.GameFolder. GameDir resolves that folder again on every
 * call, so GameFolder must be set before any path is asked for.
 */
using System.IO;

namespace SeltaVel.Core.Constants
{
    public class ImportantPaths
    {
        protected static GamePath GameDir()
        {
            // Path.GetFullPath throws ArgumentNullException while GameFolder is null.
            return new GamePath(Path.GetFullPath(Get.GameFolder));
        }

        /// <summary>
        /// The core mods folder: &lt;game&gt;/CoreMods.
        /// </summary>
        public GamePath CoreModDir()
        {
            return GameDir().Append("CoreMods");
        }
    }
}
