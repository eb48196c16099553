using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.ElementUtils.CutUtils
{
    public static class CutUtils
    {
        /// <summary>
        /// Removes the cuts between the beam and each of the others, either way round; true when any was removed.
        /// </summary>
        public static bool UnCutBeamsWithEachOther<T>(T beam, IEnumerable<T> others) where T : Element
        {
            bool changed = false;
            foreach (T other in others)
            {
                if (other.Id != beam.Id && SolidSolidCutUtils.CutExistsBetweenElements(beam, other, out _))
                {
                    SolidSolidCutUtils.RemoveCutBetweenSolids(beam.Document, beam, other);
                    changed = true;
                }
            }
            return changed;
        }
    }
}
