using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SeltaVel.Core.Collections
{
    public static class ConcurrentBagExtensions
    {
        /// <summary>
        /// Removes one occurrence of item from the bag. Returns false when the bag did not hold it.
        /// </summary>
        public static bool Remove<T>(this ConcurrentBag<T> bag, T item)
        {
            var kept = new List<T>();
            bool removed = false;
            while (bag.TryTake(out T taken))
            {
                if (!removed && EqualityComparer<T>.Default.Equals(taken, item))
                {
                    removed = true;
                }
                else
                {
                    kept.Add(taken);
                }
            }

            // TryTake hands back the newest first: put them back oldest first to keep the order.
            for (int i = kept.Count - 1; i >= 0; i--)
            {
                bag.Add(kept[i]);
            }

            return removed;
        }
    }
}
