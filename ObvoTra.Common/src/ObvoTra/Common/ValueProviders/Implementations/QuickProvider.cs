namespace ObvoTra.Common.ValueProviders.Implementations
{
    /// <summary>
    /// Provides the value it was created with.
    /// </summary>
    public class QuickProvider<T>
    {
        private readonly T _value;

        public QuickProvider(T value)
        {
            _value = value;
        }

        public T Provide()
        {
            return _value;
        }
    }
}
