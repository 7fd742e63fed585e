// Plain stand-in for the Unity engine (UnityEngine): Debug, logging to standard error. Nothing is rendered.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // A development build, as in the editor.
        public static bool isDebugBuild => true;

        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);

        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }
}
