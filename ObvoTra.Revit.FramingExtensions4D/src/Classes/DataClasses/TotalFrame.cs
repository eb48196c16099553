using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The frame of a framed host, kept on the host element.
    /// </summary>
    public class TotalFrame
    {
        static readonly Guid _schemaGuid = new Guid("9D3F6A24-2B8E-4F71-A0C5-6E1B7D93F05A");
        const string _schemaName = "FramingTotalFrame";

        /// <summary>
        /// UniqueId of the host element the frame is kept on.
        /// </summary>
        public string HostUid { get; set; }

        /// <summary>
        /// UniqueId of the host of the main frame this frame aligns with; empty when there is none.
        /// </summary>
        public string MainFrameHostUid { get; set; }

        public CommonFramingSettings CommonWallFrameInfo { get; set; }

        public List<ProfileSegment> BracingGroupSegments { get; set; } = new List<ProfileSegment>();

        public VerticalFreeNoggingManager VerticalFreeNoggingManager { get; set; } = new VerticalFreeNoggingManager();

        /// <summary>
        /// The bracing group segment holding the beam, or null.
        /// </summary>
        public ProfileSegment FindBracingGroupSegmentByBeamUid(string beamUid) => BracingGroupSegments.FirstOrDefault(s => s.BeamUids.Contains(beamUid));

        /// <summary>
        /// The frame kept on the host element, or null when it has none.
        /// </summary>
        public static TotalFrame GetFromElement(Element host) => FramingDataStorage.Read<TotalFrame>(host, _schemaGuid);

        public void WriteToElement(Element host)
        {
            HostUid = host.UniqueId;
            FramingDataStorage.Write(host, _schemaGuid, _schemaName, this);
        }
    }
}
