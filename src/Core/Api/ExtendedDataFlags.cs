/*
 * Same names and order as Zenlavo.Model.ExtendedDataFlags, but a separate type.
 */
namespace Zenlavo.Core.Api
{
    public enum ExtendedDataFlags
    {
        Attachments,
        Remarks,
        RelatedQuotes,
        RelatedOrders,
        Tasks,
        Appointments,
    }
}
