/*
 * What a hold applies to. UnKnown is declared last, so a default HoldAction is Orders.
 */
namespace Zenlavo.BusinessLogic.OrderEntry
{
    public enum HoldAction
    {
        Orders,
        Lines,
        PickingTicket,
        PurchaseOrder,
        Schedule,
        UnKnown,
    }
}
