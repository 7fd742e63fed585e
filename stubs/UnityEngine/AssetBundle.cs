// Plain stand-in for the Unity engine (UnityEngine): AssetBundle. Bundle files are recognised but hold no loadable assets here.
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// LoadFromFile takes any existing file as a bundle; Unity gives null for a file that is not
    /// one.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        private AssetBundle(string path)
        {
            name = Path.GetFileName(path);
        }

        // A bundle when the file exists, otherwise null.
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle(path) : null;
    }
}
