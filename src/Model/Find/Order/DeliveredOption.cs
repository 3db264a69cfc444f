/*
 * Delivery-state filter with five implicit values; All is 0, the default.
 */
namespace Zenlavo.Model.Find.Order {
    public enum DeliveredOption {
        All,
        UnDelivered,
        DeliveredOnly,
        BilledOnly,
        BookedOnly
    }
}
