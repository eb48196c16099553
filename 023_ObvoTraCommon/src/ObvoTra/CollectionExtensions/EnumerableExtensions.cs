using System.Collections.Generic;

namespace ObvoTra.CollectionExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// A list holding only this item.
        /// </summary>
        public static List<T> OfOneExt<T>(this T item) => new List<T> { item };
    }
}
