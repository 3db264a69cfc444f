/*
 * Invoice variance modes; Discrete is 0, the default, and Unknown is last at 3.
 */
namespace Zenlavo.Model.Flags {
    public enum ECommerceInvoiceVarianceSetup {
        Discrete,
        Percentage,
        Exact,
        Unknown
    }
}
