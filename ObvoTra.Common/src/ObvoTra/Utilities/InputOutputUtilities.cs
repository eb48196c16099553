using System.IO;

namespace ObvoTra.Utilities
{
    public static class InputOutputUtilities
    {
        public static bool DirectoryExists(string path) => !string.IsNullOrWhiteSpace(path) && Directory.Exists(path);
    }
}
