using System.Collections.Generic;
using System.Diagnostics;
using SeltaVel.Core.Logger;

namespace SeltaVel.Profiling
{
    /// <summary>
    /// Times the nested sections of the boot; a section started with log writes its time when it ends.
    /// </summary>
    public static class BootProfiler
    {
        private static readonly Stack<(string Name, bool Log, Stopwatch Watch)> _open = new Stack<(string, bool, Stopwatch)>();

        /// <summary>
        /// Starts a section inside the current one. log: also log its time when it ends.
        /// </summary>
        public static void Add(string name, bool log = false)
        {
            _open.Push((name, log, Stopwatch.StartNew()));
        }

        /// <summary>
        /// Ends the current section and starts the next one at the same depth.
        /// </summary>
        public static void Next(string name, bool log = false)
        {
            StopLast();
            Add(name, log);
        }

        /// <summary>
        /// Ends the current section.
        /// </summary>
        public static void StopLast()
        {
            if (!_open.TryPop(out var section))
            {
                return;
            }

            section.Watch.Stop();
            if (section.Log)
            {
                AdvLogger.LogInfo($"Boot: {section.Name} took {section.Watch.Elapsed.TotalMilliseconds:F1} ms");
            }
        }
    }
}
