namespace ObvoTra.Repository.Configuration
{
    /// <summary>
    /// An XML configuration that a repository of configurations of type T keeps (a configuration window
    /// edits it through its own type).
    /// </summary>
    public interface IXmlConfigurationWithPersistance<T> : IXmlConfiguration where T : class
    {
    }
}
