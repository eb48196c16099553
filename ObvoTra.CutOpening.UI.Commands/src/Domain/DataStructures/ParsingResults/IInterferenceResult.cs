namespace ObvoTra.CutOpening.Domain.DataStructures.ParsingResults
{
    /// <summary>
    /// An entry of the Manage Openings list that commands may take out of it.
    /// </summary>
    public interface IInterferenceResult
    {
    }
}
