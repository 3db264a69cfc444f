/*
 * Picks a header or line range edit; HeaderEdit is 0 and Unknown is 2.
 */
namespace Zenlavo.Model.Flags {
    public enum BidProRangeEditType {
        HeaderEdit,
        LineEdit,
        Unknown
    }
}
