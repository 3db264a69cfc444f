/*
 * Card document kinds with fixed, sparse values 3, 70, 74 and 77; Unknown is 0.
 */
namespace Zenlavo.Model.Flags {
    public enum CreditCardDocumentType {
        Unknown,
        Order = 3,
        Quote = 70,
        Estimate = 74,
        RecurAR = 77,
    }
}
