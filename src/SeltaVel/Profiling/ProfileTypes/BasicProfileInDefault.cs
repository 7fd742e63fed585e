using System;
using System.Diagnostics;

namespace SeltaVel.Profiling.ProfileTypes
{
    /// <summary>
    /// Times a section of code: how often it ran and for how long in total.
    /// </summary>
    public class BasicProfileInDefault : IProfile
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public BasicProfileInDefault(IProfileCollection collection, Grouping parent, string name)
        {
        }

        public int Count { get; private set; }

        public TimeSpan Total { get; private set; }

        public void Start()
        {
            _stopwatch.Restart();
        }

        public void Finish(float milliseconds = -1f)
        {
            _stopwatch.Stop();
            Total += milliseconds < 0f ? _stopwatch.Elapsed : TimeSpan.FromMilliseconds(milliseconds);
            Count++;
        }
    }
}
