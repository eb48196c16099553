namespace ObvoTra.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A custom framing connection.
    /// </summary>
    public class CustomConnectionBase
    {
    }
}
