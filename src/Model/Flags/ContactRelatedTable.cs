/*
 * Record kinds a contact can link to, from Unknown (0) through Project (14), all numbered
 * implicitly.
 */
namespace Zenlavo.Model.Flags {
    public enum ContactRelatedTable {
        Unknown,
        Customer,
        Contact,
        Supplier,
        Manufacturer,
        Personnel,
        Order,
        Quote,
        BidProEstimate,
        PurchaseOrder,
        AccountsPayable,
        NHMSHomeBuyer,
        NHMSProjectOverview,
        ScheduleProJob,
        Project,
    }
}
