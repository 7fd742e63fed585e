// Plain stand-in for the Unity engine (UnityEngine): Time, advanced by EngineFrame.RunFrame. Nothing is rendered.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch _sinceStartup = Stopwatch.StartNew();

        // Seconds the last frame took (a fixed 1/60 s per frame here).
        public static float deltaTime { get; internal set; }

        // Game seconds since the start: the sum of the frames' deltaTime.
        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup => (float)_sinceStartup.Elapsed.TotalSeconds;
    }
}
