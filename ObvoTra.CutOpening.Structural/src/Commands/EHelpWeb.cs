using System.IO;

namespace ObvoTra.CutOpening.Structural.Commands
{
    public static class EHelpWeb
    {
        /// <summary>
        /// The add-in's help page, installed beside its assembly.
        /// </summary>
        public static string GetHelpURL()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(EHelpWeb).Assembly.Location), "Help", "CutOpening.html");
        }
    }
}
