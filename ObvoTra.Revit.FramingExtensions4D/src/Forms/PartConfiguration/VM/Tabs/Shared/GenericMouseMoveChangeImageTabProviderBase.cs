namespace ObvoTra.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared
{
    /// <summary>
    /// A part configuration tab given its tag, caption and pictures.
    /// </summary>
    public class GenericMouseMoveChangeImageTabProviderBase : MouseMoveChangeImageTabBase
    {
        public GenericMouseMoveChangeImageTabProviderBase(string tag, string displayName, string baseImagePath, string baseImageName)
        {
            TAG = tag;
            DisplayName = displayName;
            BaseImagePath = baseImagePath;
            BaseImageName = baseImageName;
            SetDefaultImages();
        }
    }
}
