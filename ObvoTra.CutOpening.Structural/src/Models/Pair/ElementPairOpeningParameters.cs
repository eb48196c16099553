using System;
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Domain.Enums;
using ObvoTra.CutOpening.Structural.Enums;
using ObvoTra.ElementExtentions;
using ObvoTra.ElementUtils;
using ObvoTra.Geometry;

namespace ObvoTra.CutOpening.Structural.Models.Pair
{
    /// <summary>
    /// The pair's values written to its opening's parameters, in the open transaction. A parameter the
    /// opening family does not have is left out.
    /// </summary>
    public partial class ElementPair
    {
        /// <summary>
        /// After the opening was inserted: the pair keeps the opening's id and point, the opening gets the
        /// pair's mark, and the pair has nothing left to do.
        /// </summary>
        public void AssignOpeningInfoAfterInsertion(DocumentContainer docH)
        {
            OpeningId = oElement.Id.Value;
            XYZ point = LocationUtils.GetLocationPointPoint(oElement);
            if (point != null)
            {
                InsertedPoint = new XYZPoint(point);
            }
            oElement.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set(MarkingValue ?? "");
            PairStateType = ElementChangeType.None;
        }

        public void CalculateElevation(UIApplication uiApp, bool onlyCalculate)
        {
            CalculateElevation(uiApp, out string _, onlyCalculate);
        }

        /// <summary>
        /// The height of the opening's reference (centre, bottom or top) in feet, written to the elevation
        /// parameter unless onlyCalculate; the text gives it in the document's units (mm or feet).
        /// </summary>
        public void CalculateElevation(UIApplication uiApp, out string elevation, bool onlyCalculate)
        {
            XYZ point = LocationUtils.GetLocationPointPoint(oElement) ?? InsertedPoint?.GetXYZ();
            double value = point == null ? 0 : point.Z;
            if (ElevationReference == ElevationReference.Bottom)
            {
                value -= InsertedDimentions.HeightOrOuterDiameter / 2;
            }
            else if (ElevationReference == ElevationReference.Top)
            {
                value += InsertedDimentions.HeightOrOuterDiameter / 2;
            }
            elevation = uiApp.ActiveUIDocument.Document.DisplayUnitSystem == DisplayUnit.METRIC
                ? (value * 304.8).ToString("0", CultureInfo.InvariantCulture)
                : value.ToString("0.###", CultureInfo.InvariantCulture);
            if (!onlyCalculate)
            {
                oElement?.LookupParameter(GlobalParametersOpenings.ParameterElevation)?.Set(value);
            }
        }

        /// <summary>
        /// Today's date, kept once the opening has one.
        /// </summary>
        public void AssignDateCreated(UIApplication uiApp)
        {
            var parameter = oElement?.LookupParameter(GlobalParametersOpenings.ParameterDateCreated);
            if (parameter != null && string.IsNullOrEmpty(parameter.AsString()))
            {
                parameter.Set(DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
        }

        public void AssignUserName(UIApplication uiApp)
        {
            oElement?.LookupParameter(GlobalParametersOpenings.ParameterUserName)?.Set(Environment.UserName);
        }

        /// <summary>
        /// The shape of the opening by the cutting element's form.
        /// </summary>
        public void AssignShapeValue(UIApplication uiApp)
        {
            oElement?.LookupParameter(GlobalParametersOpenings.ParameterShape)?.Set(GetOpeningShape().ToString());
        }

        public void ResetApprovalParameters()
        {
            ApprovalStatus = "";
            oElement?.LookupParameter(GlobalParametersOpenings.ParameterApproval)?.Set("");
        }

        public void AssignApprovalParameters()
        {
            oElement?.LookupParameter(GlobalParametersOpenings.ParameterApproval)?.Set(ApprovalStatus ?? "");
        }

        /// <summary>
        /// Tells on the opening where it is cut (e.g. a backhost cutout made for the host's model).
        /// </summary>
        public void AssignExportParameters(DocumentContainer docH)
        {
            oElement?.LookupParameter(GlobalParametersOpenings.ParameterExportStatus)?.Set(OpeningStatus.ToString());
        }

        /// <summary>
        /// A copy sharing the pair's elements and sub-pairs, for values worked out anew.
        /// </summary>
        public ElementPair ShallowCopy() => (ElementPair)MemberwiseClone();

        /// <summary>
        /// Round elements get round openings, oval ones oval openings, and joined openings and all others
        /// rectangular ones.
        /// </summary>
        public OpeningShape GetOpeningShape()
        {
            if (IsJoined)
            {
                return OpeningShape.Rectangular;
            }
            return ElementForm == ElementForm.Round ? OpeningShape.Round
                : ElementForm == ElementForm.Oval ? OpeningShape.Oval : OpeningShape.Rectangular;
        }
    }
}
