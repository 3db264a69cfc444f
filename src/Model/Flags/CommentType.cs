/*
 * Note categories for orders, quotes, claims, inventory, scheduling, estimates, contacts and
 * payables; Unkown is 0, and each later member counts up by one from there.
 */
namespace Zenlavo.Model.Flags {
    public enum CommentType {
        Unkown,
        /// <summary>
        /// Order notes take values 1 to 10, from OrderInternalNote to OrderWorkOrderLineNote.
        /// </summary>
        OrderInternalNote,
        OrderCustomNote,
        OverageInternalNote,
        OverageCustomNote,
        OrderWorkOrderCustomNote,
        AddonCreditMemoNote,
        PickingTicketCustomNote,
        OrderLineInternalNote,
        OrderLineCustomNote,
        OrderWorkOrderLineNote,
        /// <summary>
        /// Quote notes take values 11 to 16 and follow the order group's internal, custom,
        /// work-order and line pattern.
        /// </summary>
        QuoteInternalNote,
        QuoteCustomNote,
        QuoteWorkOrderCustomNote,
        QuoteLineInternalNote,
        QuoteLineCustomNote,
        QuoteWorkOrderLineNote,
        CityNote,
        /// <summary>
        /// Claim notes take values 18 to 23 and repeat the six-member quote pattern.
        /// </summary>
        ClaimInternalNote,
        ClaimCustomNote,
        ClaimWorkOrderCustomNote,
        ClaimLineInternalNote,
        ClaimLineCustomNote,
        ClaimWorkOrderLineNote,
        ProductServiceNote,
        RollInventoryNote,
        ItemInventroyNote,
        ScheduleProNote,
        ScheduleProLineNote,
        ScheduleProCrewNote,
        BidProStandardNote,
        BidProInternalNote,
        BidProCustomNote,
        BidProCustomLineNote,
        BidProInternalLineNote,
        PersonnelNote,
        ProviderNote,
        SupplierNote,
        CustomerNote,
        CustomerShipToNote,
        ContractNote,
        PurchaseOrder,
        PayableNote,
        RemitNote,
        RecurAPNote,
        RecurAPRemitNote,
        Manufacturer,
        BankingNote,
        Contact,
        /// <summary>
        /// PickingTicketStandard is 49, a separate value from PickingTicketCustomNote at 7.
        /// </summary>
        PickingTicketStandard,
    }
}
