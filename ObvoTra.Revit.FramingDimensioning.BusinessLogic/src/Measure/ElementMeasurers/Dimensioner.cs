using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>
    /// Creates dimensions of its dimension type in the document.
    /// </summary>
    public class Dimensioner
    {
        private readonly UIDocument _uiDoc;

        public Dimensioner(UIDocument uiDoc)
        {
            _uiDoc = uiDoc;
        }

        public DimensionType DimensionType { get; set; }

        public Dimension CreateDimension(View view, MeasurementBase measurement)
        {
            return _uiDoc.Document.Create.NewDimension(view, measurement.MeasureLine, measurement.References, DimensionType);
        }
    }
}
