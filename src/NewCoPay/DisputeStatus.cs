/*
 * Lists dispute states numbered implicitly from zero, with the three Warning members first.
 */
namespace Zenlavo.NewCoPay
{
    public enum DisputeStatus
    {
        WarningNeedsResponse,
        WarningUnderReview,
        WarningClosed,
        NeedsResponse,
        UnderReview,
        ChargeRefunded,
        Won,
        Lost
    }
}
