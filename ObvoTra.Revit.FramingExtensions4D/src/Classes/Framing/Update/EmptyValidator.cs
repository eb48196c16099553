/*
 * Implements IOpeningCurveValidator so that every curve passes, with no checks made.
 */
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class EmptyValidator : IOpeningCurveValidator
    {
        public bool IsCurveValidForFrame(Curve c)
        {
            // The curve is never read, so a null curve also passes.
            return true;
        }
    }
}
