using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Segments;

namespace SeltaVel.Ui.Consoles
{
    /// <summary>
    /// The inside of a console window: its segments, drawn top to bottom.
    /// </summary>
    public class ConsoleScreen
    {
        private readonly List<ScreenSegmentStandard> _segments = new List<ScreenSegmentStandard>();

        public ScreenSegmentStandard CreateStandardSegment()
        {
            var segment = new ScreenSegmentStandard();
            _segments.Add(segment);
            return segment;
        }

        internal void OnGui(bool showPrompts)
        {
            foreach (ScreenSegmentStandard segment in _segments)
            {
                segment.OnGui(showPrompts);
            }
        }
    }
}
