/*
 * Six choices for baseline progress reporting, numbered 0 to 5 in declared order.
 */
namespace Zenlavo.BusinessLogic.OrderEntry
{
    public enum ReportBaseLineProgressOn
    {
        BidProEstimatesAndQuotes,
        BaselineAmounts,
        BillingGroupChangeOrders,
        Delivered,
        Undelivered,
        Current
    }
}
