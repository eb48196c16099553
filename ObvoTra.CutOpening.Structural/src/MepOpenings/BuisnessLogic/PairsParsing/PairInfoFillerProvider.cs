using Autodesk.Revit.DB;
using ObvoTra.Common.ValueProviders.Interfaces;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.CutOpening.Structural.Models.Pair;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.MepOpenings.BuisnessLogic.PairsParsing
{
    /// <summary>
    /// Fills a pair with what the model tells of its cutting element: the element and host themselves,
    /// the element's axis, its size (round elements by their diameter) and form. Null when the cutting
    /// element or the host is not in the document.
    /// </summary>
    public class PairInfoFillerProvider : IValueProvider<ElementPair, ElementPair>
    {
        private readonly CoBimCoreManager _coCore;

        public PairInfoFillerProvider(CoBimCoreManager coCore)
        {
            _coCore = coCore;
        }

        public ElementPair Provide(ElementPair pair)
        {
            Document doc = _coCore.DocH.CurrentProjectDocument;
            var cutting = pair.CuttingElement;
            if (cutting.oElement == null || !cutting.oElement.IsValidObject)
            {
                cutting.oElement = doc.GetElement(new ElementId(cutting.Id));
            }
            if (pair.HostElement.oElement == null || !pair.HostElement.oElement.IsValidObject)
            {
                pair.HostElement.oElement = doc.GetElement(new ElementId(pair.HostElement.Id));
            }
            if (pair.IsJoined)
            {
                pair.SubElementPairs.ForEach(x => Provide(x));
                return pair.HostElement.oElement == null ? null : pair;
            }
            if (cutting.oElement == null || pair.HostElement.oElement == null)
            {
                return null;
            }

            if (cutting.oElement.Location is LocationCurve locationCurve)
            {
                cutting.LocationLine = new LinePoints(locationCurve.Curve.GetEndPoint(0), locationCurve.Curve.GetEndPoint(1));
            }
            double diameter = cutting.oElement.get_Parameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble();
            if (diameter > 0)
            {
                cutting.Width = diameter;
                cutting.Height = diameter;
                pair.ElementForm = ElementForm.Round;
            }
            else
            {
                cutting.Width = cutting.oElement.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).AsDouble();
                cutting.Height = cutting.oElement.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).AsDouble();
                if (pair.ElementForm == ElementForm.Round)
                {
                    pair.ElementForm = ElementForm.Rectangular;
                }
            }
            return pair;
        }
    }
}
