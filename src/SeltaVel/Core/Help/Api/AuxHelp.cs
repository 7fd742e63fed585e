using System;

namespace SeltaVel.Core.Help.Api
{
    public static class Aux
    {
        /// <summary>
        /// A random number source safe to use from any thread.
        /// </summary>
        public static Random Rnd
        {
            get { return Random.Shared; }
        }
    }
}
