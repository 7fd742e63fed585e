/*
 * Adds Clamp to float as an extension method that passes the values to Math.Clamp.
 */
using System;

namespace SeltaVel.Core.Help.Api
{
    public static class FloatExtensions
    {
        public static float Clamp(this float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }
}
