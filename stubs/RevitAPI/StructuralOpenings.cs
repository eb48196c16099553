// Stand-in for the Revit API (integer parameters such as the "Structural" flag of walls and floors, and the
// collector's instance filter): Revit is a host program that cannot be had here. An integer parameter keeps
// its value as the parameter's number.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        public int AsInteger() => (int)_double;

        public bool Set(int value) => Set((double)value);
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector WhereElementIsNotElementType()
        {
            _elements = _elements.Where(e => !(e is ElementType)).ToList();
            return this;
        }
    }
}
