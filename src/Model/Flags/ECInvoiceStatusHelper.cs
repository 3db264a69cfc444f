/*
 * Converts invoice statuses between the ECInvoiceStatus enum and the one-character digit codes "1"
 * through "7", with one overload for each direction. The two switches mirror each other, so any of
 * the seven listed members sent through Get(status) and back through Get(string) comes back
 * unchanged. Unknown, or any member without a case, becomes the empty string, which reads back as
 * Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class ECInvoiceStatusHelper
    {
        public static string Get( ECInvoiceStatus inStatus )
        {
            // Stays empty for Unknown or any enum value with no case, so callers can test for ""
            // instead of a digit.
            string status = "";
            switch (inStatus)
            {
                case ECInvoiceStatus.Pending:
                    status = "1";
                    break;
                case ECInvoiceStatus.Prepared:
                    status = "2";
                    break;
                case ECInvoiceStatus.ProcessedRD:
                    status = "3";
                    break;
                case ECInvoiceStatus.Cancelled:
                    status = "4";
                    break;
                case ECInvoiceStatus.Duplicate:
                    status = "5";
                    break;
                case ECInvoiceStatus.ProcessedAP:
                    status = "6";
                    break;
                case ECInvoiceStatus.ProcessedDir:
                    status = "7";
                    break;
                default:
                    break;
            }
            return status;
        }

        public static ECInvoiceStatus Get( string inStatus )
        {
            // This is the result for null, empty or unrecognised text. Matching is exact, so " 1"
            // or "01" also give Unknown.
            ECInvoiceStatus status = ECInvoiceStatus.Unknown;
            switch (inStatus)
            {
                case "1":
                    status = ECInvoiceStatus.Pending;
                    break;
                case "2":
                    status = ECInvoiceStatus.Prepared;
                    break;
                case "3":
                    status = ECInvoiceStatus.ProcessedRD;
                    break;
                case "4":
                    status = ECInvoiceStatus.Cancelled;
                    break;
                case "5":
                    status = ECInvoiceStatus.Duplicate;
                    break;
                case "6":
                    status = ECInvoiceStatus.ProcessedAP;
                    break;
                case "7":
                    status = ECInvoiceStatus.ProcessedDir;
                    break;
                default:
                    break;
            }
            return status;
        }
    }
}
