namespace ObvoTra.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    /// <summary>
    /// Makes a repository's default configuration.
    /// </summary>
    public interface IDefaultConfigFactory<T>
    {
        T CreateDefault();
    }
}
