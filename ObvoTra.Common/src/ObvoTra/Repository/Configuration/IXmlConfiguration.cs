namespace ObvoTra.Repository.Configuration
{
    /// <summary>
    /// A configuration that writes itself as one XML file of its repository folder.
    /// </summary>
    public interface IXmlConfiguration
    {
        /// <summary>
        /// Writes the file under the given name, or under the configuration's name when none is given.
        /// </summary>
        void Persist(string name = "");
    }
}
