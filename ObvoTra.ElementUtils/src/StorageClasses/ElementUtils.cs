using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using ObvoTra.CollectionExtensions;
using ObvoTra.UnitUtilities;

namespace ObvoTra.ElementUtils.StorageClasses
{
    /// <summary>
    /// <para>Interface from which serializable can get curve.</para>
    /// </summary>
    public interface ISerializableCurve
    {
        /// <summary>
        /// curve getter. Should be method and not propety, because curves are inherently contains points.
        /// </summary>
        Curve GetCurve();
    }
    /// <summary>
    /// Type of element, used in CNC interaction
    /// </summary>
    public enum CNCElementType
    {
        /// <summary>
        /// none is zero, so a default or unset element reads as none.
        /// </summary>
        none,
        chord, //chord verchni i nizhnij
        web, //fermovaja reshetka
        plate, //armirujushhaja plastina
        hole, //otverstie
        stud, //stojka, vertikalnaja doska
        log, //brus pered tolshinoj dereva
        frameBeam, // vertikalnaja balka fermovoj konstrukcii
        /// <summary>
        /// Catch-all for any fabricated piece not covered by a more specific kind.
        /// </summary>
        detail, // all else
        panel, // panel wall
        sheathing, // panel wall

    }
}
