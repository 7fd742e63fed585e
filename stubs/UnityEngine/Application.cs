// Plain stand-in for the Unity engine (UnityEngine): Application; paths follow the working folder unless the start sets them. Nothing is rendered.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static bool isEditor => false;

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : RuntimePlatform.LinuxPlayer;

        // Settable by the start program (the game folder is a setting).
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Persistent");

        // Set once Quit() has been asked for; the start program decides when to stop.
        public static bool QuitRequested { get; private set; }

        public static void Quit() => QuitRequested = true;
    }
}
