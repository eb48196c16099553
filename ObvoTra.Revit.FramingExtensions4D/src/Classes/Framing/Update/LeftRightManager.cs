/*
 * Stores left and right segment counts given at construction and answers whether exactly one
 * segment exists across both sides together.
 */
namespace ObvoTra.Revit.FramingExtensions4D.Classes.Framing.Update;

public class LeftRightManager
{
    private int _leftSegmentsCount;
    private int _rightSegmentsCount;

    public LeftRightManager(int leftSegmentsCount, int rightSegmentsCount)
    {
        _leftSegmentsCount = leftSegmentsCount;
        _rightSegmentsCount = rightSegmentsCount;
    }

    /// <summary>
    /// True only for counts (1, 0) or (0, 1). For example, (1, 1), (2, 0) and (0, 0) all give
    /// false.
    /// </summary>
    public bool IsTopOrBottomSegmentSingleOne()
    {
        try
        {
            if (_leftSegmentsCount == 1 && _rightSegmentsCount == 0)
            {
                return true;
            }

            if (_leftSegmentsCount == 0 && _rightSegmentsCount == 1)
            {
                return true;
            }
        }
        catch
        {

        }

        return false;
    }
}
