/*
 * Store choices start at 1, so ProductInventoryStore is 2 and zero names no member.
 */
namespace Zenlavo.Model.Flags {

    public enum LinePricePrompt {
        OrderStore = 1,
        ProductInventoryStore,
    }
}
