/*
 * Debit and credit kinds; Null is another name for Unknown (0), and DebitandCredit is 3.
 */
namespace Zenlavo.Model.Flags {
    public enum JournalTranactionType {
        Unknown,
        Debit,
        Credit,
        DebitandCredit,
        Null = Unknown
    }
}
