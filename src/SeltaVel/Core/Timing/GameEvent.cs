/*
 * Keeps the handlers added by RegWithEvent and calls each one, in the order added, when Raise
 * runs.
 */
using System;

namespace SeltaVel.Core.Timing
{
    public class GameEvent
    {
        private Action _handlers;

        public void RegWithEvent(Action fn)
        {
            _handlers += fn;
        }

        public void UnRegWithEvent(Action fn)
        {
            _handlers -= fn;
        }

        public void Raise()
        {
            // _handlers is null until a handler is added, and again once all are removed; then
            // Raise does nothing.
            _handlers?.Invoke();
        }
    }
}
