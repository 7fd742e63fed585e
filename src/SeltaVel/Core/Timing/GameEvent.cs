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

        /// <summary>
        /// Calls every registered handler.
        /// </summary>
        public void Raise()
        {
            _handlers?.Invoke();
        }
    }
}
