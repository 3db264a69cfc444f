/*
 * Invoice states from Unknown (0) through ProcessedDir (7), numbered implicitly.
 */
namespace Zenlavo.Model.Flags {
    public enum ECInvoiceStatus {
        Unknown,
        Pending,
        Prepared,
        ProcessedRD,
        Cancelled,
        Duplicate,
        ProcessedAP,
        ProcessedDir
    }
}
