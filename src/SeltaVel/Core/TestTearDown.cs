using System;
using System.Collections.Generic;
using System.Linq;

namespace SeltaVel.Core
{
    /// <summary>
    /// Singletons register how to reset themselves here so that tests can start each run from a clean state.
    /// </summary>
    public static class TestTearDown
    {
        private static readonly List<(TeardownPhase Phase, Action TearDown)> _registered = new List<(TeardownPhase, Action)>();

        public static void RegisterForSingletonTeardown(TeardownPhase phase, Action fnTearDown)
        {
            _registered.Add((phase, fnTearDown));
        }

        /// <summary>
        /// Runs every registered teardown, phase by phase, and forgets them (singletons register again when re-created).
        /// </summary>
        public static void TearDownAll()
        {
            var toRun = _registered.OrderBy(t => t.Phase).ToList();
            _registered.Clear();
            foreach (var registration in toRun)
            {
                registration.TearDown();
            }
        }
    }
}
