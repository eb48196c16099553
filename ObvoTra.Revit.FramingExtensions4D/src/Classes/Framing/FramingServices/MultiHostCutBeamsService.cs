using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    public static class MultiHostCutBeamsService
    {
        /// <summary>
        /// Cuts the member with each cutter not yet cutting it; true when every cutter cuts it afterwards.
        /// </summary>
        public static bool Cut<T>(Element member, IEnumerable<T> cutters) where T : Element
        {
            bool allCut = true;
            foreach (T cutter in cutters)
            {
                try
                {
                    if (!SolidSolidCutUtils.CutExistsBetweenElements(cutter, member, out _))
                    {
                        SolidSolidCutUtils.AddCutBetweenSolids(member.Document, member, cutter);
                    }
                }
                catch
                {
                    allCut = false;
                }
            }
            return allCut;
        }
    }
}
