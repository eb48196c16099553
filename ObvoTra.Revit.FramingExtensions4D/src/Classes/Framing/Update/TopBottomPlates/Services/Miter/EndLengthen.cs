using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;
public class EndLengthen
{
    public EndLengthenType LengthenType;
    public readonly Plane Plane;
    public AdditionalSerializableSettingsBase? Settings { get; set; }
    public EndLengthen(Plane plane, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
    {
        Plane = plane;
        LengthenType = lengthenType;
    }

    public EndLengthen(XYZ normal, XYZ origin, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
    {
        Plane = Plane.CreateByNormalAndOrigin(normal, origin);
        LengthenType = lengthenType;
    }
    public static EndLengthen CreateOrSetToPoint(EndLengthen? endLengthen, XYZ origin, XYZ normal, double distance)
    {
        // The plane sits distance along normal from origin: origin (0,0,0), normal (1,0,0),
        // distance 2 gives (2,0,0). A non-unit normal scales the offset. The settings stored on
        // the given end lengthen are kept.
        return new EndLengthen(normal, origin + normal * distance, EndLengthenType.ExternallyLengthenedByOtherElements) { Settings = endLengthen?.Settings };
    }
    public void SetSetting<T>(string key,T value)
    {
        // Settings stays null until the first value is stored.
        Settings ??= new AdditionalSerializableSettingsBase();
        Settings.SetSerializedSetting(key, value);
    }
}
