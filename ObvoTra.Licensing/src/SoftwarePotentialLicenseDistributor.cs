/*
 * Maps a configuration XML document whose appSettings section holds key/value add elements onto
 * serializable classes, and runs a protected start action only after a licence check passes,
 * reporting any exception through a GUI handler.
 */
namespace ObvoTra.Licensing
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot("configuration")]
    public class DistributorConfiguration
    {
        [XmlElement("appSettings")]
        public AppSettings AppSettings { get; set; }
    }

    public class AppSettings
    {
        /// <summary>
        /// Each repeated add element becomes one list entry.
        /// </summary>
        [XmlElement("add")]
        public List<AddElement> Adds { get; set; }
    }

    public class AddElement
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    public static class LicencingValidation
    {
        public static void StartIfValid(System.Action startProtected, System.Action checkSoftwarePotentialLicencing)
        {
            try
            {
                // If this returns false, startProtected is not called and nothing is reported.
                if (Licenses.IsSpLicenceValid(checkSoftwarePotentialLicencing))
                {
                    startProtected();
                }
            }
            catch (System.Exception ex)
            {
                // Catches exceptions from both the check and startProtected; none are rethrown.
                Ac.Gui.Forms.ExceptionHandler.Show(ex);
            }
        }
    }
}
