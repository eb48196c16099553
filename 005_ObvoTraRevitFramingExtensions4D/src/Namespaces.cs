// Namespaces that the code imports and that hold nothing yet.
namespace ObvoTra.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Details.CustomSettings
{
}
