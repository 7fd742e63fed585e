using System;

namespace SeltaVel.Core.UnityCallbacks
{
    /// <summary>
    /// Requests that go to whatever runs the game (the engine's side).
    /// </summary>
    public static class UnityInterface
    {
        /// <summary>
        /// Raised by RestartGame; whatever runs the game restarts it (boots the subsystem afresh).
        /// </summary>
        public static event Action RestartRequested;

        public static void RestartGame()
        {
            RestartRequested?.Invoke();
        }
    }
}
