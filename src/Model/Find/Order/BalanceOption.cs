/*
 * Balance filter for order searches: All (0, the default), WithBalanceOnly (1) or ZeroBalanceOnly
 * (2).
 */
namespace Zenlavo.Model.Find.Order {
    public enum BalanceOption {
        All,
        WithBalanceOnly,
        ZeroBalanceOnly
    }
}
