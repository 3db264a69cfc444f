/*
 * Document kinds for added comments; Unknown is last at 3, so the zero default is Order.
 */
namespace Zenlavo.Model.Flags {
    public enum AddCommOrderType {
        Order,
        Quote,
        Customer,
        Unknown
    }
}
