using System;
using Autodesk.Revit.DB;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// Framing data of a stud, kept on the stud element itself; a copy of the element carries the same data.
    /// </summary>
    public class StudInfo
    {
        static readonly Guid _schemaGuid = new Guid("5B0E2C61-7F0A-4C3E-9E59-1D6A8F2B4C17");
        const string _schemaName = "FramingStudInfo";

        /// <summary>
        /// UniqueId of the element the data was made for.
        /// </summary>
        public string StudUid { get; set; }

        /// <summary>
        /// UniqueId of the host element whose frame the stud belongs to.
        /// </summary>
        public string FrameHostUid { get; set; }

        public string SegmentUid { get; set; }

        public StudType StudType { get; set; }

        public static bool HasStudInfo(FamilyInstance instance) => GetStudInfoFromElement(instance) != null;

        /// <summary>
        /// The stud data kept on the element, or null when it has none.
        /// </summary>
        public static StudInfo GetStudInfoFromElement(Element element) => FramingDataStorage.Read<StudInfo>(element, _schemaGuid);

        public void WriteToElement(Element element) => FramingDataStorage.Write(element, _schemaGuid, _schemaName, this);
    }
}
