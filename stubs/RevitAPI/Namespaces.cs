// Stand-in for the Revit API: the structural namespace, which the suite's code imports.
namespace Autodesk.Revit.DB.Structure
{
    /// <summary>Kind of structural element.</summary>
    public enum StructuralType
    {
        NonStructural,
        Beam,
        Brace,
        Column,
        Footing
    }
}
