/*
 * Holds one dimension measurement: its line, references, direction and category, plus two
 * directions used for sloped framing. The constructor creates empty reference collections and a
 * zero direction, so callers can add references right away.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

using ObvoTra.Geometry.Extensions;

namespace ObvoTra.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }

        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }

        public bool FlipDimension { get; set; }

        public virtual Line MeasureLine { get; set; }

        public virtual ReferenceArray References { get; set; }

        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }

        public virtual XYZ Direction { get; set; }

        public Enums.MeasurementCategory MeasurementCategoryType { get; set; }

        public string Tag { get; set; }

        public MeasurementBase()
        {
            Initialize();
        }

        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            // Direction starts as the zero vector and stays that way until a caller sets it.
            Direction = XYZ.Zero;
        }

        public virtual void MoveTo(XYZ point)
        {
            // The line returned by the extension replaces the stored one.
            MeasureLine = MeasureLine.MoveTo(point);
        }

        public bool IsSlopedStrFraming()
        {
            // Only the Sloped category returns true.
            return MeasurementCategoryType == Enums.MeasurementCategory.Sloped;
        }
    }
}
