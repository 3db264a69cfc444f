/*
 * Four update choices; No is zero, so an unset value means No.
 */
namespace Zenlavo.Model.Flags
{
    public enum UpdateBCOEHeaderValue
    {
        No = 0,
        OnlyOrderLines = 1,
        OrderLinesAndTempLines = 2,
        HighestStatus = 3,
    }
}
