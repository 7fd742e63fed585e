using System;
using System.Collections.Concurrent;
using SeltaVel.Core.Threading.Callbacks;

namespace SeltaVel.Core.Timing
{
    /// <summary>
    /// Work for the main thread (the thread that runs the callbacks). Work from other threads waits in a queue that the
    /// main thread runs; work dispatched on the main thread itself runs at once.
    /// </summary>
    public class MainThreadCallbacks
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        /// <summary>
        /// -1 matches no thread, so until RunMainThreadCallbacks first runs, everything is queued,
        /// even from the main thread.
        /// </summary>
        private int _mainThreadId = -1;

        public void DispatchToMainThread(ICallback callback)
        {
            DispatchToMainThread(callback.Do);
        }

        public void DispatchToMainThread(Action fn)
        {
            // Work dispatched while on the main thread runs inline, not on the next run of the
            // queue.
            if (Environment.CurrentManagedThreadId == _mainThreadId)
            {
                fn();
            }
            else
            {
                _queue.Enqueue(fn);
            }
        }

        /// <summary>
        /// Runs everything queued, including work queued while running.
        /// </summary>
        public void RunMainThreadCallbacks()
        {
            // Whichever thread calls this becomes the main thread.
            _mainThreadId = Environment.CurrentManagedThreadId;
            // Runs until the queue is empty, so work queued from other threads during the loop
            // runs too. If a callback throws, the rest stay queued.
            while (_queue.TryDequeue(out Action fn))
            {
                fn();
            }
        }
    }
}
