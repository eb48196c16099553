using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ObvoTra.Common.ValueProviders.Implementations;
using ObvoTra.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    /// <summary>
    /// Measures an element from end to end of its location line, with a dimension line set off from the
    /// element by the rule's offset in the view's plane.
    /// </summary>
    public class ElementMeasurerGeneric
    {
        private readonly UIDocument _uiDoc;
        private readonly QuickProvider<View> _viewProvider;

        public ElementMeasurerGeneric(UIDocument uiDoc)
        {
            _uiDoc = uiDoc;
            Dimensioner = new Dimensioner(uiDoc);
        }

        public ElementMeasurerGeneric(UIDocument uiDoc, QuickProvider<View> viewProvider) : this(uiDoc)
        {
            _viewProvider = viewProvider;
        }

        public Dimensioner Dimensioner { get; }

        /// <summary>
        /// The view given, else the provider's, else the active one. An element without a location line
        /// gives no dimensions.
        /// </summary>
        public List<Dimension> MeasureElement(Element element, ElementMeasureRule rule, View view)
        {
            var dimensions = new List<Dimension>();
            View targetView = view ?? _viewProvider?.Provide() ?? _uiDoc.ActiveView;
            if (!(element.Location is LocationCurve locationCurve) || !(locationCurve.Curve is Line line))
            {
                return dimensions;
            }

            var measurement = new MeasurementBase { MeasureLine = line, Direction = line.Direction };
            measurement.References.Append(line.GetEndPointReference(0));
            measurement.References.Append(line.GetEndPointReference(1));
            XYZ offsetDirection = line.Direction.CrossProduct(targetView.ViewDirection).Normalize();
            measurement.MoveTo(line.GetEndPoint(0).Add(offsetDirection.Multiply(rule.Offset)));

            dimensions.Add(Dimensioner.CreateDimension(targetView, measurement));
            return dimensions;
        }
    }
}
