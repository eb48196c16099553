using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    public static class TotalFrameUtils
    {
        /// <summary>
        /// The main frame the frame aligns with, read from its host; null when it names none or that host has no frame.
        /// </summary>
        public static TotalFrame GetMainFrameForAlignWithMainFrame(FramingHost frameHost, TotalFrame frame)
        {
            if (string.IsNullOrEmpty(frame.MainFrameHostUid))
            {
                return null;
            }
            Element mainHost = frameHost.Document.GetElement(frame.MainFrameHostUid);
            return mainHost == null ? null : TotalFrame.GetFromElement(mainHost);
        }

        /// <summary>
        /// The lines of the frame's members, with the members: from the given ones, or from every member of the
        /// document when null. With onlyVertical, only the vertical ones (the studs).
        /// </summary>
        public static List<LineBeamAndSegmentUID> GetVerticalLinesAndBeams(TotalFrame frame, Document document, IEnumerable<FamilyInstance> members,
            VerticalFreeNoggingSettings settings, bool onlyVertical)
        {
            var result = new List<LineBeamAndSegmentUID>();
            members ??= new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).ToElements().OfType<FamilyInstance>();
            foreach (FamilyInstance member in members)
            {
                StudInfo studInfo = StudInfo.GetStudInfoFromElement(member);
                if (studInfo == null || studInfo.FrameHostUid != frame.HostUid)
                {
                    continue;
                }
                if (settings.OpeningSettings.DontTakeBuildInPlace && member.Symbol?.Family?.IsInPlace == true)
                {
                    continue;
                }
                if (!(member.Location is LocationCurve locationCurve) || !(locationCurve.Curve is Line line))
                {
                    continue;
                }
                XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
                if (onlyVertical && (Math.Abs(start.X - end.X) > 1e-9 || Math.Abs(start.Y - end.Y) > 1e-9))
                {
                    continue;
                }
                result.Add(new LineBeamAndSegmentUID(line, studInfo.SegmentUid, member, studInfo.StudType));
            }
            return result;
        }
    }
}
