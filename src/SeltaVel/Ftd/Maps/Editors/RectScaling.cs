using UnityEngine;

namespace SeltaVel.Ftd.Maps.Editors
{
    /// <summary>
    /// Panel rectangles are laid out for an unscaled screen; the GUI draws them scaled by Scale.
    /// </summary>
    public static class RectScaling
    {
        public static float Scale { get; set; } = 1f;

        public static Rect Unscale(this Rect rect)
        {
            // For example, with Scale 2, Rect(100,50,200,100) becomes (50,25,100,50).
            return new Rect(rect.x / Scale, rect.y / Scale, rect.width / Scale, rect.height / Scale);
        }
    }
}
