/*
 * Version choice SeventyFifty (0) or FortyTen (1), the reverse of ECommPurchaseOrder's order.
 */
namespace Zenlavo.Model.Flags {

    public enum EDIVerion {
        SeventyFifty,
        FortyTen,
    }
}
