// Plain stand-in for the Unity engine (UnityEngine): what a coroutine can yield (stepped by EngineFrame). Nothing is rendered.
using System.Collections;

namespace UnityEngine
{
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
