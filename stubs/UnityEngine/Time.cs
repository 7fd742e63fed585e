// Plain stand-in for the Unity engine (UnityEngine): Time, advanced by EngineFrame.RunFrame. Nothing is rendered.
namespace UnityEngine
{
    public static class Time
    {
        // Seconds the last frame took (a fixed 1/60 s per frame here).
        public static float deltaTime { get; internal set; }
    }
}
