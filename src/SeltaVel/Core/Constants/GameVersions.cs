using System;

namespace SeltaVel.Core.Constants
{
    /// <summary>
    /// The game's version and the oldest game version whose plugins still work with it.
    /// </summary>
    public class GameVersions
    {
        // Four parts, as VersionConversion.ConvertToVersion gives for a plugin's "gameversion", so that they compare equal.
        private static readonly Version _version = new Version(3, 0, 0, 0);

        private static readonly Version _lastCompatibleVersion = new Version(2, 0, 0, 0);

        public string VersionString => _version.ToString(3);

        public Version GetAsVersionObject()
        {
            return _version;
        }

        public Version GetAsLastCompatibleVersionObject()
        {
            return _lastCompatibleVersion;
        }
    }
}
