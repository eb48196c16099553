/*
 * Satisfies ICutsPrecollector without inspecting geometry, returning the stored Cuts list, which
 * is empty unless assigned.
 */
using ObvoTra.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using ObvoTra.GeometryAnalyzer.Models;
using System.Collections.Generic;

namespace ObvoTra.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty : ICutsPrecollector
    {
        public List<CutInfo> Cuts { get; set; } = new List<CutInfo>();
        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
        {
            // The same list instance is returned on every call, so edits to the result change
            // Cuts.
            return Cuts;
        }

    }
}
