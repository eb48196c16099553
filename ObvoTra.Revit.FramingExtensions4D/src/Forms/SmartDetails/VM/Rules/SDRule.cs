using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    /// <summary>
    /// A smart-details rule: the categories of the elements it looks for around a host.
    /// </summary>
    public class SDRule
    {
        public List<BuiltInCategory> SearchedCategories { get; set; } = new List<BuiltInCategory>();
    }
}
