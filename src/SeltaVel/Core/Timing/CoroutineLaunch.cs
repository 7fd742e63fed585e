using System.Collections;
using UnityEngine;

namespace SeltaVel.Core.Timing
{
    public static class CoroutineLaunch
    {
        /// <summary>
        /// Hands the routine to the engine, which steps it once a frame.
        /// </summary>
        public static void StartThisCoroutine(IEnumerator routine)
        {
            EngineFrame.StartCoroutine(routine);
        }
    }
}
