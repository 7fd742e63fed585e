/*
 * Tallies attempts, hits and summed hit angles for one face; hit fraction, mean angle and drag
 * factor are recomputed on every read.
 */
using SeltaVel.Core.Help;

namespace SeltaVel.Modding.Shapes
{
    public class FaceInfo
    {
        public int Attempts { get; set; } = 0;

        public int Hits { get; set; } = 0;

        /// <summary>
        /// With zero attempts this double division gives NaN or infinity.
        /// </summary>
        public double HitFraction { get { return (double)Hits / (double)Attempts; } }

        public double AngleSum { get; set; }

        public double Angle { get { return Rounding.R0(AngleSum / (double)Hits); } }

        public float DragFactor { get { return Interp.TwoPointsClamped(0f, 90f, 1f, 0f, (float)Angle); } }

    }
}
