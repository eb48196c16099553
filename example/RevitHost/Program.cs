// Plays Revit's part for a try of the CutOpening add-in, and no more: builds a small document with the Revit
// stand-in (a wall crossed by a duct; the opening families lie in the add-in's library folder beside it),
// creates the command named on the command line as Revit does, calls Execute and prints the result.
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ObvoTra.CutOpening.Structural.Commands;

namespace RevitHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : nameof(OpeningsRevisionCommand);
            Type type = typeof(CoreCommand).Assembly.GetType(typeof(CoreCommand).Namespace + "." + name);
            if (type == null || !typeof(IExternalCommand).IsAssignableFrom(type) || type.IsAbstract)
            {
                Console.WriteLine("No such command: " + name);
                return 1;
            }

            var document = new Document();
            document.AddElement(new Element { Category = new Category(BuiltInCategory.OST_Walls), Name = "Wall", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, -0.5, 0), Max = new XYZ(20, 0.5, 10) } });
            var duct = document.AddElement(new Element { Category = new Category(BuiltInCategory.OST_DuctCurves), Name = "Duct" });
            duct.Location = new LocationCurve(Line.CreateBound(new XYZ(5, -5, 3), new XYZ(5, 5, 3)));
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM).Set(1.0);
            duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM).Set(0.5);

            var command = (IExternalCommand)Activator.CreateInstance(type);
            string message = "";
            Result result = command.Execute(new ExternalCommandData(new UIApplication(document)), ref message, new ElementSet());

            Console.WriteLine(name + ": " + result);
            Console.WriteLine("Openings in the document: " + new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).ToElements().Count());
            return 0;
        }
    }
}
