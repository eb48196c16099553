using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;

using ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using ObvoTra.Revit.InsertExtensions.Model;

namespace ObvoTra.Revit.InsertExtensions.Searching.ElementSearchers
{
    /// <summary>
    /// Finds the elements a rule looks for around a host, each with the transform into the host's
    /// coordinates.
    /// </summary>
    public interface IElementSearcher
    {
        IEnumerable<Tuple<Element, Transform>> Search(ElementHost elementHost, SDRule rule);
    }
}
