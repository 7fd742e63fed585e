namespace SeltaVel.Core.Constants
{
    /// <summary>
    /// The game's constants: its folders (all under the game folder the start is given), version, known types and camera.
    /// </summary>
    public static class Get
    {
        /// <summary>
        /// The game folder. Core mods, player mods and streaming assets live under it. Set by the start.
        /// </summary>
        public static string GameFolder { get; set; }

        /// <summary>
        /// True once the start has booted the game.
        /// </summary>
        public static bool IsInGame { get; set; }

        /// <summary>
        /// False unless a test sets it.
        /// </summary>
        public static bool IsUnitTesting { get; set; }

        public static PermanentFolders PermanentPaths { get; } = new PermanentFolders();

        public static ProfileFolders ProfilePaths { get; } = new ProfileFolders();

        public static GameVersions Game { get; } = new GameVersions();

        public static TypeRegistry ClassTypes { get; } = new TypeRegistry();

        public static CameraData CamData { get; } = new CameraData();
    }
}
