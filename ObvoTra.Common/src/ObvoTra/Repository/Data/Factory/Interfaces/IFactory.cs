namespace ObvoTra.Repository.Data.Factory.Interfaces
{
    /// <summary>
    /// Builds an object from its arguments.
    /// </summary>
    public interface IFactory<T, TArgs>
    {
        T Construct(TArgs args);
    }
}
