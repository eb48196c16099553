namespace ObvoTra.Common.Excecutors.Interfaces
{
    /// <summary>
    /// Runs a task inside the host's (Revit's) API context, where model changes are allowed.
    /// </summary>
    public interface IExecutor<T>
    {
        void ExecuteWithExternalEvent(T task);
    }
}
