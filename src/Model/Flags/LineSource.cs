/*
 * Line origin: OrderEntry (0, the default) or BidPro (1).
 */
namespace Zenlavo.Model.Flags {
    public enum LineSource {
        OrderEntry,
        BidPro
    }
}
