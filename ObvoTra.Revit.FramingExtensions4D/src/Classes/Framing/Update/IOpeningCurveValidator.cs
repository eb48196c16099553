using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update
{
    /// <summary>
    /// Decides whether an opening's curve is framed.
    /// </summary>
    public interface IOpeningCurveValidator
    {
        bool IsCurveValidForFrame(Curve c);
    }
}
