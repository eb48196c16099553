/*
 * Pairs a Revit element with a KeyValue so both can be passed around as one object.
 */
using Autodesk.Revit.DB;
using ObvoTra.ElementExtentions.StorageClasses;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public class ElementAndKeyValue
    {
        public Element Element;
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both references as given, without checking either for null.
        /// </summary>
        public ElementAndKeyValue(Element element , KeyValue keyValue)
            { Element = element; KeyValue = keyValue; }       
    }
}
