using ObvoTra.GeometryAnalyzer.Models;
using System.Collections.Generic;

namespace ObvoTra.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>
    /// Collects the cuts that a parsed element's faces may hold.
    /// </summary>
    public interface ICutsPrecollector
    {
        List<CutInfo> Cuts { get; set; }
        List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
    }
}
