/*
 * Commission schedule bases; the InvoiceTotal variants limited to original or overage are 5 and 6.
 */
namespace Zenlavo.Model.Flags {
    public enum CommissionScheduleBaseType {
        Unknown,
        InvoiceTotalMinusTaxCharged,
        Profit,
        AmountPaid,
        Material,
        InvoiceTotalMinusTaxChargedOriginalOnly,
        InvoiceTotalMinusTaxChargedOverageOnly,
    }
}
