namespace ObvoTra.Common.Utils
{
    /// <summary>
    /// A wrapped argument value.
    /// </summary>
    public interface IArgument<T>
    {
        T Value { get; }
    }
}
