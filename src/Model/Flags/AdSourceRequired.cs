/*
 * When an ad source is required: NotRequired (0), NewOrdersOnly (1) or Always (2).
 */
namespace Zenlavo.Model.Flags {
    public enum AdSourceRequired {
        NotRequired,
        NewOrdersOnly,
        Always,
    }
}
