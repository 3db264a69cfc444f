/*
 * Derives a purchase order line's status from its stored status letter and its ordered-by and
 * taken-by fields, and writes statuses back as letters. For open, back-ordered, satisfied and
 * canceled letters, it also checks whether the E855Lines table holds a row for the PO number and
 * line. The overload taking a full PO number splits it with PurOrder.DeformatPurchaseOrderNumber
 * and passes the parts to the main overload. That overload asks Has855Line and picks the EC
 * variant when a row exists. Writing loses detail: ToDatabaseString drops the EC distinction and
 * writes both ToBeOrdered and Open as O.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Helper for PurchaseOrderStatus Enumeration
    /// </summary>
    public static class PurchaseOrderStatusHelper
    {
        /// <summary>
        /// Only Open and BackOrdered, with or without the EC variant, count as on order.
        /// ToBeOrdered, the sent, received and rejected EC states, Satisfied and Canceled all
        /// return false.
        /// </summary>
        public static bool ToOnOrder(this PurchaseOrderStatus status)
        {
            bool retVal = false;
            if (status == PurchaseOrderStatus.Open ||
                status == PurchaseOrderStatus.BackOrdered ||
                status == PurchaseOrderStatus.OpenEC ||
                status == PurchaseOrderStatus.BackOrderedEC)
            {
                retVal = true;
            }

            return retVal;
        }

        public static string ToDatabaseString(this PurchaseOrderStatus status)
        {
            string retVal = "";
            switch (status)
            {
                case PurchaseOrderStatus.Unkown:
                    retVal = "";
                    break;

                case PurchaseOrderStatus.ToBeOrdered:
                    // ToBeOrdered shares O with Open. On reading, GetStatus tells them apart only
                    // by whether takenBy is blank.
                    retVal = "O";
                    break;

                case PurchaseOrderStatus.SentEC:
                    retVal = "D";
                    break;

                case PurchaseOrderStatus.SentRecEC:
                    retVal = "E";
                    break;

                case PurchaseOrderStatus.RejectedEC:
                    retVal = "R";
                    break;

                case PurchaseOrderStatus.Open:
                case PurchaseOrderStatus.OpenEC:
                    retVal = "O";
                    break;

                case PurchaseOrderStatus.BackOrdered:
                case PurchaseOrderStatus.BackOrderedEC:
                    retVal = "B";
                    break;

                case PurchaseOrderStatus.Satisfied:
                case PurchaseOrderStatus.SatisfiedEC:
                    retVal = "S";
                    break;

                case PurchaseOrderStatus.Canceled:
                case PurchaseOrderStatus.CanceledEC:
                    retVal = "C";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Converts PO Status codes to PurchaseOrderStatus enum value.
        /// <para>O = Open</para>
        /// <para>B or P = Backorder</para>
        /// <para>S = Closed PO</para>
        /// <para>C = Closed PO (Void)</para>
        /// </summary>
        /// <param name="status"></param>
        /// <param name="orderedBy"></param>
        /// <param name="takenBy"></param>
        /// <param name="fullPoNumber"></param>
        /// <returns></returns>
        public static PurchaseOrderStatus GetStatus(string status, string orderedBy, string takenBy, string fullPoNumber = "")
        {
            // Item1 of the split number becomes the PO number and Item2 the line number passed to
            // the main overload.
            var data = PurOrder.DeformatPurchaseOrderNumber(fullPoNumber);
            return GetStatus(status, orderedBy, takenBy, data.Item1, data.Item2);
        }

        /// <summary>
        /// Converts PO Status codes to PurchaseOrderStatus enum value.
        /// <para>O = Open</para>
        /// <para>B or P = Backorder</para>
        /// <para>S = Closed PO</para>
        /// <para>C = Closed PO (Void)</para>
        /// </summary>
        /// <param name="status"></param>
        /// <param name="orderedBy"></param>
        /// <param name="takenBy"></param>
        /// <param name="puchaseOrderNumber"></param>
        /// <param name="purchaseOrderLineNumber"></param>
        /// <returns></returns>
        public static PurchaseOrderStatus GetStatus(string status, string orderedBy, string takenBy, string puchaseOrderNumber = "", int purchaseOrderLineNumber = 0)
        {
            PurchaseOrderStatus purchaseOrderStatus = PurchaseOrderStatus.Unkown;
            // Trimming and upper-casing let " o" match O. A null status throws here before any
            // branch runs.
            status = status.Trim().ToUpper();

            // Branch order matters. An O with a blank takenBy is ToBeOrdered whatever orderedBy
            // holds, and the later O branch needs both names present.
            if (status == "O" && string.IsNullOrWhiteSpace(takenBy)) // PO has never been sent to vendor.
            {
                purchaseOrderStatus = PurchaseOrderStatus.ToBeOrdered;
            }
            else if (status == "D")
            {
                purchaseOrderStatus = PurchaseOrderStatus.SentEC;
            }
            else if (status == "E")
            {
                purchaseOrderStatus = PurchaseOrderStatus.SentRecEC;
            }
            else if (status == "R")
            {
                purchaseOrderStatus = PurchaseOrderStatus.RejectedEC;
            }
            else if (status == "O" && !string.IsNullOrWhiteSpace(orderedBy) && !string.IsNullOrWhiteSpace(takenBy))
            {
                purchaseOrderStatus = PurchaseOrderStatus.Open;
                if (Has855Line(puchaseOrderNumber, purchaseOrderLineNumber) == true)
                {
                    purchaseOrderStatus = PurchaseOrderStatus.OpenEC;
                }
            }
            else if (status == "B" || status == "P")
            {
                purchaseOrderStatus = PurchaseOrderStatus.BackOrdered;
                if (Has855Line(puchaseOrderNumber, purchaseOrderLineNumber) == true)
                {
                    purchaseOrderStatus = PurchaseOrderStatus.BackOrderedEC;
                }
            }
            else if (status == "S")
            {
                purchaseOrderStatus = PurchaseOrderStatus.Satisfied;
                if (Has855Line(puchaseOrderNumber, purchaseOrderLineNumber) == true)
                {
                    purchaseOrderStatus = PurchaseOrderStatus.SatisfiedEC;
                }
            }
            else if (status == "C")
            {
                purchaseOrderStatus = PurchaseOrderStatus.Canceled;
                if (Has855Line(puchaseOrderNumber, purchaseOrderLineNumber) == true)
                {
                    purchaseOrderStatus = PurchaseOrderStatus.CanceledEC;
                }
            }

            // Letters with no branch, the empty string included, return Unkown.
            return purchaseOrderStatus;
        }

        /// <summary>
        /// Returns true only when E855Lines has at least one row for this PO number and line. A
        /// blank number, or a line number of zero or less, skips the query and gives false.
        /// </summary>
        private static bool Has855Line(string puchaseOrderNumber, int purchaseOrderLineNumber)
        {
            bool retval = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(puchaseOrderNumber) && purchaseOrderLineNumber > 0)
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        // NOLOCK reads without taking shared locks, so the count can include rows
                        // that are not yet committed.
                        cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[E855Lines] WITH(NOLOCK) WHERE [PONum]=@PONum AND [POLine]=@POLine";
                        cmd.AddWithValue("@PONum", puchaseOrderNumber);
                        cmd.AddWithValue("@POLine", purchaseOrderLineNumber);
                        // The count is compared with zero, so one or more matching rows give true.
                        retval = cmd.ExecuteScalar(0) > 0;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure to open or run the query is swallowed and reported as no row.
                // GetStatus then falls back to the non-EC variant.
                retval = false;
            }
            return retval;
        }
    }
}
