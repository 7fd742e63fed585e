using System;
using System.Collections.Concurrent;
using SeltaVel.Core.Threading.Callbacks;

namespace SeltaVel.Core.Timing
{
    /// <summary>
    /// A queue of work for the main thread. Any thread may add to it; the main thread runs it.
    /// </summary>
    public class MainThreadCallbacks
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        public void DispatchToMainThread(ICallback cb)
        {
            _queue.Enqueue(cb.Do);
        }

        public void DispatchToMainThread(Action fn)
        {
            _queue.Enqueue(fn);
        }

        /// <summary>
        /// Runs everything queued, including work queued while running.
        /// </summary>
        public void RunMainThreadCallbacks()
        {
            while (_queue.TryDequeue(out Action fn))
            {
                fn();
            }
        }
    }
}
