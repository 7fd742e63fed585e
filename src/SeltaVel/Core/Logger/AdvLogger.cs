using System;

namespace SeltaVel.Core.Logger
{
    /// <summary>
    /// Writes each message with its level to standard error. The options ask the game's UI for extras
    /// (pausing, pop-ups, feedback links); a console has none of these, so they do not change what is written.
    /// </summary>
    public static class AdvLogger
    {
        public static void LogEvent(string message)
        {
            Log(LogPriority.Event, message);
        }

        public static void LogInfo(string message, LogOptions options = LogOptions.None)
        {
            Log(LogPriority.Info, message, options);
        }

        public static void LogWarning(string message, LogOptions options = LogOptions.None)
        {
            Log(LogPriority.Warning, message, options);
        }

        public static void LogError(string message, LogOptions options = LogOptions.None)
        {
            Log(LogPriority.Error, message, options);
        }

        public static void LogException(string message, Exception e, LogOptions options = LogOptions.None)
        {
            Log(LogPriority.Error, message + Environment.NewLine + e, options);
        }

        public static void Log(LogPriority priority, string message, LogOptions options = LogOptions.None)
        {
            Console.Error.WriteLine($"[{priority}] {message}");
        }
    }
}
