/*
 * Card processor choices with explicit values; None is 0, and no member has the value 3.
 */
namespace Zenlavo.Model.Flags {
    public enum CreditCardProcessor {
        None = 0,
        ICVerifyPre4 = 1,
        ICVerify4Up = 2,
        OnTop = 4,
        CardConnect = 5,
        Clover = 6,
        ObvitecPay = 7,
    }
}
