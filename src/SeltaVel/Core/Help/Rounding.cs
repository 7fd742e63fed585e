using System;

namespace SeltaVel.Core.Help
{
    /// <summary>
    /// Rounds values to a fixed number of decimal places.
    /// </summary>
    public static class Rounding
    {
        public static double R0(double value)
        {
            return Math.Round(value);
        }

        public static float R4(float value)
        {
            return (float)Math.Round(value, 4);
        }
    }
}
