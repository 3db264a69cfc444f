/*
 * Charge grouping choices; Unknown sits at 2, between the others, and ICG_Discount is 3.
 */
namespace Zenlavo.Model.Flags {
    
    public enum InvoiceChargeGrouping {
        GroupWithFreight,
        SeperateAccountCode,
        Unknown,
        ICG_Discount,
    }
}
