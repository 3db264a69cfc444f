/*
 * Lists status values numbered implicitly from zero, starting with None.
 */
namespace Zenlavo.NewCoPay
{
    public enum Status
    {
        None,
        Open,
        Paid,
        PaymentRequiresAction,
        PaymentProcessing,
        PaymentFailed,
        Voided,
        Authorized,
    }
}
