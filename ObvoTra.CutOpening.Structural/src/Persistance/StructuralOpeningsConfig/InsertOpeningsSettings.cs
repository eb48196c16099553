namespace ObvoTra.CutOpening.Structural.Persistance.StructuralOpeningsConfig
{
    /// <summary>
    /// Settings of the structural openings: how far a structural element may lie behind the architectural one,
    /// the joining of the inserted openings, and the extension to a structural wall's base.
    /// </summary>
    public class InsertOpeningsSettings
    {
        public bool AutoJoinStructuralOpenings { get; set; }

        public double AutoJoinDistance { get; set; }

        public bool AllowJoinWindowDoorOpenings { get; set; }

        public double MaximumDistanceBetweenArchAndStruct { get; set; }

        public bool ExtendOpeningToStructuralWallsBase { get; set; }
    }
}
