/*
 * Two-way choice between Orders, which is 0 and the default, and Claims.
 */
namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    public enum ClaimsOnly
    {
        Orders,
        Claims,
    }
}
