using System;

namespace SeltaVel.Core.Help
{
    /// <summary>
    /// Interpolation between points.
    /// </summary>
    public static class Interp
    {
        /// <summary>
        /// The value at x on the line through (x1, y1) and (x2, y2), held at y1 before x1 and at y2 beyond x2.
        /// </summary>
        public static float TwoPointsClamped(float x1, float x2, float y1, float y2, float x)
        {
            float t = Math.Clamp((x - x1) / (x2 - x1), 0f, 1f);
            return y1 + (y2 - y1) * t;
        }
    }
}
