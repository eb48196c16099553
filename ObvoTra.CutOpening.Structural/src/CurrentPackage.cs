namespace ObvoTra.CutOpening.Structural
{
    /// <summary>
    /// The add-in package that is running: its component's names, as messages and undo entries give them,
    /// and its library folder beside the installed assembly.
    /// </summary>
    public static class CurrentPackage
    {
        public static PackageComponent Component { get; } = new PackageComponent("Cut Opening", "CutOpening");

        public static string ComponentLibraryLocation => "Library";
    }

    /// <summary>
    /// The running component of the package.
    /// </summary>
    public class PackageComponent
    {
        public PackageComponent(string displayName, string name)
        {
            DisplayName = displayName;
            Definition = new PackageComponentDefinition(name);
        }

        public string DisplayName { get; }

        public PackageComponentDefinition Definition { get; }
    }

    public class PackageComponentDefinition
    {
        public PackageComponentDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
