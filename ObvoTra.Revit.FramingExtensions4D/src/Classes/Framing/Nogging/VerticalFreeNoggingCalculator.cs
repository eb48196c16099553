/*
 * Returns the vertical lines and beams of a frame, read with that frame's vertical free nogging
 * settings. The frame and host given to the constructor are its only inputs, and a caller gets an
 * empty list when nothing can be fetched.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

using ObvoTra.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses;
using DefaultConfig = ObvoTra.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;



namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Nogging
{
    public class VerticalFreeNoggingCalculator
    {
        private readonly FramingHost _frameHost;
        private readonly TotalFrame _frame;
        private TwoArrayNoggingsManager _twoArrayManager;
    
        public VerticalFreeNoggingCalculator(FramingHost frameHost, TotalFrame frame)
        {
            _frameHost = frameHost;
            _frame = frame;
        }

        public List<LineBeamAndSegmentUID> GetMainFrameLines(bool isByCurrentFrame)
        {
            var verticalLines = new List<LineBeamAndSegmentUID>();
            try
            {
                TotalFrame mainFrame;
                if (isByCurrentFrame)
                {
                    mainFrame = _frame;
                }
                else
                {
                    // When not working from the current frame, the main frame is looked up from
                    // the host; if none is found, the empty list is returned.
                    mainFrame = TotalFrameUtils.GetMainFrameForAlignWithMainFrame(_frameHost, _frame);
                }
                if (mainFrame != null)
                {
                    // Settings of any other type skip the fetch and leave the list empty.
                    if (_frame.VerticalFreeNoggingManager.Settings.Settings is DefaultConfig.VerticalFreeNogingInfo settings)
                    {
                        var fetchSettings = settings.Settings;
                        fetchSettings.OpeningSettings.DontTakeBuildInPlace = false;

                        verticalLines = TotalFrameUtils.GetVerticalLinesAndBeams(mainFrame, _frameHost.Document, 
                            null, fetchSettings, true);
                    }
                }
            }
            catch
            { }
            // Exceptions in the try are swallowed, so on failure callers get an empty list.
            return verticalLines;
        }
    }
}
