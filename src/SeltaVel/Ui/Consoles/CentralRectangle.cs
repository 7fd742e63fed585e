using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// A rectangle centred on the 1280 by 800 reference screen, given as fractions of its width and height.
    /// </summary>
    public class CentralRectangle
    {
        private const float ScreenWidth = 1280f;

        private const float ScreenHeight = 800f;

        private readonly float _widthFraction;

        private readonly float _heightFraction;

        public CentralRectangle(float widthFraction, float heightFraction)
        {
            _widthFraction = widthFraction;
            _heightFraction = heightFraction;
        }

        public Rect Rect
        {
            get
            {
                float width = ScreenWidth * _widthFraction;
                float height = ScreenHeight * _heightFraction;
                return new Rect((ScreenWidth - width) / 2f, (ScreenHeight - height) / 2f, width, height);
            }
        }
    }
}
