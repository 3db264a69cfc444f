/*
 * Billing-state filter: Billed (0, the default), Unbilled (1) or Both (2).
 */
namespace Zenlavo.Model.Flags {
    public enum Billed {
        Billed,
        Unbilled,
        Both,
    }
}
