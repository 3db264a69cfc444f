/*
 * Commission base events, from Unknown (0) through DeliveredAndPaidLessRetainage (4).
 */
namespace Zenlavo.Model.Flags {
    public enum CommissionBaseType {
        Unknown,
        Written,
        Delivered,
        DeliveredAndPaid,
        DeliveredAndPaidLessRetainage,
    }
}
