using System.IO;
using UnityEngine;

namespace SeltaVel.Core.Unity
{
    /// <summary>
    /// Loads an asset bundle file of a mod.
    /// </summary>
    public class BundleLoader
    {
        public BundleLoader(string assetsFolder, string bundleFileName)
        {
            Bundle = AssetBundle.LoadFromFile(Path.Combine(assetsFolder, bundleFileName));
        }

        /// <summary>
        /// The loaded bundle, null when the file could not be loaded.
        /// </summary>
        public AssetBundle Bundle { get; }
    }
}
