namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;

/// <summary>
/// How a plate end gets its length.
/// </summary>
public enum EndLengthenType
{
    AutoCalculatedFromProfile,
    ExternallyLengthenedByOtherElements,
}
