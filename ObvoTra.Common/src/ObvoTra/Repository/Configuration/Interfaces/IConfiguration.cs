namespace ObvoTra.Repository.Configuration.Interfaces
{
    /// <summary>
    /// A named configuration with a unique identifier.
    /// </summary>
    public interface IConfiguration
    {
        string GUID { get; set; }
        string ConfigurationName { get; set; }
    }
}
