/*
 * Deposit account kind: Checking (0, the default) or Savings (1).
 */
namespace Zenlavo.Model.Flags {
    public enum DirectDepositDepositType {
        Checking,
        Savings,
    }
}
