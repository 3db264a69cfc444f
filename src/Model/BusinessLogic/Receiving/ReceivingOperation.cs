/*
 * Receiving modes with explicit, non-contiguous values 0, 1, 2, 11 and 21. Unknown (0) is the
 * default.
 */
namespace Zenlavo.Model.BusinessLogic.Receiving
{
    public enum ReceivingOperation
    {
        Unknown = 0,
        ReceiveFromBillOfLading = 1,
        ReceiveFromInvoice = 2,
        ReceiveFromBillOfLadingNoPO = 11,
        ReceiveFromInvoiceNoPO = 21,
    }
}
