/*
 * Check transaction kinds 0 to 6; Online is another name for PaidOnline (5) and Open for Check
 * (1).
 */
namespace Zenlavo.Model.Flags {
    public enum CheckTransType {
        Unknown,
        Check,
        Deposit,
        BankCharge,
        Void,
        PaidOnline,
        Transfer,
        Online = PaidOnline,
        Open = Check,
    }
}
