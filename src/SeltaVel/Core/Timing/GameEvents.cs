namespace SeltaVel.Core.Timing
{
    public static class GameEvents
    {
        /// <summary>
        /// Raised when every material must be rebuilt (e.g. after a graphics setting changed).
        /// </summary>
        public static GameEvent RebuildMaterials { get; } = new GameEvent();

        /// <summary>
        /// Work waiting for the main thread.
        /// </summary>
        public static MainThreadCallbacks Callbacks { get; } = new MainThreadCallbacks();
    }
}
