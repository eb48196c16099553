/*
 * Identifies a position on a wall; Invalid is -1, the others count up from zero.
 */
namespace ObvoTra.ElementUtils.WallUtils
{
    public enum WallEndType
    {
        Invalid     = -1,
        Start       = 0,
        End         = 1,
        Midlle      = 2
    }
}
