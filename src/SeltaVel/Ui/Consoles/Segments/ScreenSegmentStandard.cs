using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Interpretters;

namespace SeltaVel.Ui.Consoles.Segments
{
    /// <summary>
    /// A part of a console screen whose inputs are drawn one under another.
    /// </summary>
    public class ScreenSegmentStandard
    {
        private readonly List<IInterpretter> _interpretters = new List<IInterpretter>();

        public TI AddInterpretter<TI>(TI interpretter) where TI : IInterpretter
        {
            _interpretters.Add(interpretter);
            return interpretter;
        }

        internal void OnGui(bool showPrompts)
        {
            foreach (IInterpretter interpretter in _interpretters)
            {
                interpretter.OnGui(showPrompts);
            }
        }
    }
}
