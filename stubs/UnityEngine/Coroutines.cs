// Plain stand-in for the Unity engine (UnityEngine): what a coroutine can yield (stepped by EngineFrame). Nothing is rendered.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // Waits this many seconds of game time (Time.deltaTime per frame).
    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; }
    }

    // Resumes in the next frame (there is no rendering to wait for).
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // A running coroutine; yield it to wait until it has finished.
    public sealed class Coroutine : YieldInstruction
    {
        internal bool Finished { get; set; }
    }

    // Waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }
}
