/*
 * Shared option enums for sales reports: which records to include, what to compare and subtotal
 * by, and which period, report and ZIP code to use.
 */
namespace Zenlavo.BusinessLogic.SalesReports.Common
{
    public enum ClaimsFlag
    {
        OrdersOnly,
        ClaimsOnly,
        Both
    }

    public enum Compare
    {
        None,
        LastYear,
        Weekly,
        Daily,
    }

    /// <summary>
    /// IncludePPB is 0, so a PercentPartialBilled that is never set means IncludePPB.
    /// </summary>
    public enum PercentPartialBilled
    {
        IncludePPB,
        ExcludePPB,
        OnlyPPB
    }

    public enum QuoteStatus
    {
        Open,
        Exported,
        Both
    }

    public enum ReportType
    {
        Order,
        Quote,
        Both
    }

    public enum SaleStatus
    {
        Written,
        Delivered,
        Both
    }

    public enum SubTotalField
    {
        None,

        Store,
        Salesperson,
        CustomerType,
        OrderSeqNum,
    }

    /// <summary>
    /// Unknown is 0, so a SummaryPeriod that is never set reads as Unknown rather than Current.
    /// </summary>
    public enum SummaryPeriod
    {
        Unknown,

        Current,
        Previous,
        Combined,
    }

    /// <summary>
    /// Any is 0, so it is the default WhichReport.
    /// </summary>
    public enum WhichReport
    {
        Any,

        OpenOrdersHeader,
        OpenOrdersLine,
        OrdersQuotesProfit,
        QuoteReport,
        SalesReport
    }

    public enum ZipToUse
    {
        SoldTo,
        ShipTo,
    }
}
