/*
 * Enums and a counts interface for the communication center: the note or record kind, the
 * communication type, the record type being counted, and per-type counts.
 */
namespace Zenlavo.Communication.Center
{
    /// <summary>
    /// Values are set explicitly and are not contiguous, so members can be reordered without
    /// changing any value. Casting any other int yields an unnamed value.
    /// </summary>
    public enum AllNotesRemarksTypeFilter
    {
        Customer = 1,
        CMMProject = 8,
        Order = 9,
        Quote = 10,
        BidProEstimate = 11,
        SchedulePro = 14,
        ScheduleProCrew = 15,
        ItemInventory = 26,
        PurchaseOrder = 29,
        RollInventory = 114
    }

    public enum AllNotesType
    {
        Unknown,

        Customer,
        Order,
        Quote,
        Claim,
        BidProEstimate,
        SchedulePro,
        CMMProject,
        PurchaseOrder,

        ItemInventory,
        RollInventory,
    }

    public enum CommunicationType
    {
        Unknown,

        Comment,
        Remark,
        Attachment,
        Contact,
        PDFHistory,
        OrderTracking,
        InterofficeMail,
    }

    public enum CountsType
    {
        Unknown,

        Header,
        Claim,
        Quote,
        Customer,
        CustShip,
        City,
        BidPro,
        PurchaseOrder,
        Product,
        ProductColor,
        RollInventory,
        ItemInventory,
        AccountsPayable,
        RecurAccountsPayable,
        Supplier,
        Check,
        Contact,
        Journal,
        Manufacturer,
    }

    /// <summary>
    /// Every member is an int despite the Has prefix. There are seven, the same number as
    /// CommunicationType has besides Unknown.
    /// </summary>
    public interface ICommunicationsCounts
    {
        int HasNotes { get; }
        int HasRemarks { get; }
        int HasAttachments { get; }
        int HasContacts { get; }
        int HasPDFHistory { get; }
        int HasOrderTracking { get; }
        int HasInterofficeMail { get; }
    }
}
