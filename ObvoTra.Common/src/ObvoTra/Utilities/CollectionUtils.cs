using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ObvoTra.Utilities
{
    public static class CollectionUtils
    {
        /// <summary>
        /// True for a null sequence or one without items.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

        /// <summary>
        /// True for a null list or one without items.
        /// </summary>
        public static bool IsNullOrEmptyIList<T>(this IList<T> list) => list == null || list.Count == 0;

        /// <summary>
        /// True for a null dictionary or one without entries.
        /// </summary>
        public static bool IsEmpty(IDictionary dictionary) => dictionary == null || dictionary.Count == 0;
    }
}
