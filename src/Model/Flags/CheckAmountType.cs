/*
 * Kind of banking amount: Unknown (0), Check (1) or Deposit (2).
 */
namespace Zenlavo.Model.Flags {
    
    public enum CheckAmountType {
        Unknown,
        Check,
        Deposit
    }
}
