using System;
using System.Collections.Generic;
using System.Linq;

namespace ObvoTra.CollectionExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// A list holding only this item.
        /// </summary>
        public static List<T> OfOneExt<T>(this T item) => new List<T> { item };

        /// <summary>
        /// True when the items are there and hold at least one.
        /// </summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> items) => items != null && items.Any();

        /// <summary>
        /// Runs the action on each item.
        /// </summary>
        public static void ForEachExt<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
