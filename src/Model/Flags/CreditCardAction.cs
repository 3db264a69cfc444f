/*
 * Card actions: Capture (0), AuthorizeAndCapture (1), Authorize (2) or ForcedCredit (3).
 */
namespace Zenlavo.Model.Flags {
    public enum CreditCardAction {
        Capture,
        AuthorizeAndCapture,
        Authorize,
        ForcedCredit,
    }
}
