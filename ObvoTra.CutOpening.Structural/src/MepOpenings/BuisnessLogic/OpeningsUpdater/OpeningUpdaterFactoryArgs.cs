using ObvoTra.CutOpening.Domain.Enums;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.OpeningsUpdater
{
    /// <summary>
    /// How openings are updated: undo puts them back as they were made, and the form's work mode.
    /// </summary>
    public class OpeningUpdaterFactoryArgs
    {
        public OpeningUpdaterFactoryArgs(bool undo, WorkMode mode)
        {
            Undo = undo;
            Mode = mode;
        }

        public bool Undo { get; }
        public WorkMode Mode { get; }
    }
}
