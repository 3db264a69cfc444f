/*
 * Translates report option enums into short strings used elsewhere: one-letter codes for the
 * comparison period and the order status, and a bracketed column name for a sub-total grouping.
 */
namespace Zenlavo.BusinessLogic.SalesReports.Common
{
    public static class SalesReportFlags
    {
        /// <summary>
        /// Extension method; any value outside the four named cases yields "N", the same code as
        /// None.
        /// </summary>
        public static string CompareToString(this Compare compare)
        {
            switch (compare)
            {
                case Compare.None: return "N";
                case Compare.Daily: return "D";
                case Compare.Weekly: return "W";
                case Compare.LastYear: return "Y";
                default: return "N";
            }
        }

        /// <summary>
        /// Any status other than the three named ones falls back to "W", the Written code.
        /// </summary>
        public static string OrderStatusToString(this SaleStatus orderStatus)
        {
            switch (orderStatus)
            {
                case SaleStatus.Written: return "W";
                case SaleStatus.Delivered: return "D";
                case SaleStatus.Both: return "B";
                default: return "W";
            }
        }

        /// <summary>
        /// Returns a SQL column name in brackets; an unlisted value returns the literal "0" instead
        /// of a column.
        /// </summary>
        public static string GetSubTotalField(SubTotalField inSubTotal)
        {
            switch (inSubTotal)
            {
                case SubTotalField.Store:
                    return "[Store]";
                case SubTotalField.Salesperson:
                    return "[Salesman1]";
                case SubTotalField.CustomerType:
                    return "[Job_Type]";
                case SubTotalField.OrderSeqNum:
                    return "[SeqNum]";
                default:
                    return "0";
            }
        }
    }
}
