/*
 * Memoizes the base finder's two intersection searches per instance: the first call of each runs
 * the base search and stores its list, and later calls return that list. The two caches are
 * independent.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using ObvoTra.Revit.InsertExtensions.Model.Base;
using ObvoTra.Revit.InsertExtensions.Searching.ElementSearchers;

using System;
using System.Linq;
using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Details.CustomSettings;

namespace ObvoTra.Revit.InsertExtensions.Model
{
    public class CachedIntersectionFinder : IntersectionsFinder
    {
        /// <summary>
        /// Set on the first GetIntesectingElements call and never reset here, so it lasts as long
        /// as the finder.
        /// </summary>
        private List<Tuple<Element, Transform, Line, XYZ, Line>> _cachedAroundElements;
        private List<Tuple<Element, Transform>> _cachedAroundElementsLight;

        public CachedIntersectionFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher) : base(elementHost, rule, elementSearcher)
        {

        }

        protected override IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
        {
            if (_cachedAroundElements == null)
            {
                // ToList runs the base enumeration once; later calls return this list even with a
                // different line, planes or directions.
                _cachedAroundElements = base.GetIntesectingElements(intersectionLine, elementPlanes, intersectionSearchDirections).ToList();
            }

            return _cachedAroundElements;
        }

        protected override IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
        {
            if (_cachedAroundElementsLight == null)
            {
                // Null means not yet searched; an empty result is cached as an empty list, so the
                // base search is not repeated.
                _cachedAroundElementsLight = base.GetIntersectingElementsLight().ToList();
            }

            return _cachedAroundElementsLight;
        }

    }
}
