/*
 * Uses the same first three values as ECommerceInvoiceVarianceSetup, then FollowMinMax (3) and
 * Unknown (4).
 */
namespace Zenlavo.Model.Flags {
    public enum ECommerceInvoiceVarianceSetupRollLength {
        Discrete,
        Percentage,
        Exact,
        FollowMinMax,
        Unknown
    }
}
