/*
 * Wraps one value, set in the constructor, and exposes it through IArgument<T>.
 */
using ObvoTra.Common.Utils;

namespace ObvoTra.Revit.ExcelReader.Utils
{
    internal class Argument<T> : IArgument<T>
    {
        private T _value;
        public Argument(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Explicit implementation: Value is readable only through an IArgument&lt;T&gt; reference,
        /// not an Argument&lt;T&gt; one.
        /// </summary>
        T IArgument<T>.Value => _value;
    }
}
