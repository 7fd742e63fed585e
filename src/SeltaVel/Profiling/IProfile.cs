namespace SeltaVel.Profiling
{
    /// <summary>
    /// A timed section of code.
    /// </summary>
    public interface IProfile
    {
        void Start();

        /// <summary>
        /// Ends the timing. milliseconds: the time to record instead of the measured one; negative means use the measured time.
        /// </summary>
        void Finish(float milliseconds = -1f);
    }
}
