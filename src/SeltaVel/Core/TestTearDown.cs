using System;
using System.Collections.Generic;

namespace SeltaVel.Core
{
    /// <summary>
    /// Singletons register how to reset themselves here so that tests can start each run from a clean state.
    /// </summary>
    public static class TestTearDown
    {
        private static readonly List<Action> _registered = new List<Action>();

        /// <summary>
        /// Destroy is the only phase, so the teardowns run in the order they were registered.
        /// </summary>
        public static void RegisterForSingletonTeardown(TeardownPhase phase, Action fnTearDown)
        {
            _registered.Add(fnTearDown);
        }

        /// <summary>
        /// Runs every registered teardown and forgets them (singletons register again when re-created).
        /// </summary>
        public static void TearDownAll()
        {
            var toRun = new List<Action>(_registered);
            _registered.Clear();
            foreach (Action tearDown in toRun)
            {
                tearDown();
            }
        }
    }
}
