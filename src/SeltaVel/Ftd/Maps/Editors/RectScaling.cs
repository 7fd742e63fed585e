using UnityEngine;

namespace SeltaVel.Ftd.Maps.Editors
{
    /// <summary>
    /// Panel rectangles are laid out for an unscaled screen; the GUI draws them scaled by Scale.
    /// </summary>
    public static class RectScaling
    {
        public static float Scale { get; set; } = 1f;

        public static Rect Unscale(this Rect r)
        {
            return new Rect(r.x / Scale, r.y / Scale, r.width / Scale, r.height / Scale);
        }
    }
}
