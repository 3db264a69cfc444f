/*
 * Bank account kinds 0 to 3, with Unknown as the zero default.
 */
namespace Zenlavo.Model.Flags {
    public enum BankAccountType {
        Unknown,
        PrintedChecks,
        EFT,
        OnLine
    }
}
