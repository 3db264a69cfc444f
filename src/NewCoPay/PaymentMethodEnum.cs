/*
 * Lists payment methods numbered implicitly from zero, starting with Card.
 */
namespace Zenlavo.NewCoPay
{
    public enum PaymentMethodEnum
    {
        Card,
        CardPresent,
        AchDebit,
        AchTransfer,
        UnSelected,
        CustomerSelection,
    }
}
