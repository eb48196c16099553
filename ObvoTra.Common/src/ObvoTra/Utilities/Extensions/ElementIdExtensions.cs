using Autodesk.Revit.DB;

namespace ObvoTra.Utilities.Extensions
{
    /// <summary>
    /// Element id helpers that work the same whether the host stores ids as int or long.
    /// </summary>
    public static class ElementIdExtensions
    {
        public static long IntOrLong(this ElementId id) => id.Value;
    }
}
