/*
 * Invoice kinds; Invoice is another name for OriginalInvoice (0), the default.
 */
namespace Zenlavo.Model.Flags {
    public enum InvoiceType {
        OriginalInvoice,
        WebOrder,
        AddOn,
        Overage,
        Claim,
        CreditMemo,
        Quote,
        Invoice = OriginalInvoice,
    }
}
