using System.Collections.Generic;
using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Ui.Special.Tips
{
    /// <summary>
    /// The tips of the day of the current configuration. Building a collection makes it the current one.
    /// </summary>
    public class TipsOfTheDayCollection
    {
        public TipsOfTheDayCollection(List<LocalStringScraped> tips)
        {
            Tips = tips;
            Current = this;
        }

        public static TipsOfTheDayCollection Current { get; private set; }

        public List<LocalStringScraped> Tips { get; }
    }
}
