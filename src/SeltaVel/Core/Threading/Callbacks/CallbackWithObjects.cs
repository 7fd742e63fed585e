using SeltaVel.Core.Timing;

namespace SeltaVel.Core.Threading.Callbacks
{
    /// <summary>
    /// Applies two values to an object on the main thread.
    /// </summary>
    public abstract class CallbackWithObjects<TObj, T1, T2> : ICallback
    {
        private readonly TObj _obj;

        protected T1 _toApply;

        protected T2 _toApply2;

        protected CallbackWithObjects(TObj obj)
        {
            _obj = obj;
        }

        protected abstract void ApplyTo(TObj obj, T1 a, T2 b);

        /// <summary>
        /// Queues these values for the main thread, which keeps and applies them in turn.
        /// </summary>
        public void Enqueue(T1 a, T2 b)
        {
            // On the main thread this runs at once; from other threads it waits until the queue is
            // run.
            GameEvents.Callbacks.DispatchToMainThread(delegate
            {
                // The values are stored before Do, so a later direct call to Do applies the last
                // values queued. Before any Enqueue, that means the defaults.
                _toApply = a;
                _toApply2 = b;
                Do();
            });
        }

        public void Do()
        {
            ApplyTo(_obj, _toApply, _toApply2);
        }
    }
}
