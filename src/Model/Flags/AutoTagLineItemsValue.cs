/*
 * Which line items are auto-tagged; NeverTag is another name for NoLines, so both are 0.
 */
namespace Zenlavo.Model.Flags {
    public enum AutoTagLineItemsValue {
        NoLines,
        AllLines,
        DeductCapacityLinesOnly,
        NeverTag = NoLines,
    }
}
