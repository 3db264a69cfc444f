/*
 * Search target kinds; OrderOrClaim is its own value, 5, not Order (0) combined with Claim (2).
 */
namespace Zenlavo.Model.Find.Order {
    public enum OrderSearchType {
        Order,
        Quote,
        Claim,
        WebOrder,
        ToBeScheduled,
        OrderOrClaim
    }
}
