/*
 * Table codes with gaps: 1 to 20, 80, 89 to 96, and 240 to 255, where 248 has no member. Unknown
 * is zero, so an unset field holds Unknown. A number cast from a gap, such as 21, gives a value
 * that Enum.IsDefined rejects.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum SourceDestinationTable
    {
        /// <summary>
        /// Unknown table specifier, should produce an error
        /// </summary>
        Unknown = 0,
        Customer = 1,
        Contacts = 2,
        Supplier = 3,
        Personnel = 4,
        Manufacturer = 5,
        HomeBuyer = 6,
        ProjectOverview = 7,
        CMMProjectHeader = 8,
        Header = 9,
        Quote = 10,
        EstimateHeader = 11,
        PurchaseOrder = 12,
        Payable = 13,
        ScheduleJobHeader = 14,
        HomeBuyerPriceRequest = 15,
        RecurARHead = 16,
        CustomerLine = 17,
        CmProject = 18,
        CmCustomer = 19,
        WebOrderEntryQuotes = 20,
        City = 80,
        CMMCommercialTestHeader = 89,
        ZenlavoMail = 90,
        CMMAlerts = 91,
        CMMTask = 92,
        CMMAppointments = 93,
        CMMLetters = 94,
        CMMNotes = 95,
        // The ups' header table (CMUPS) under its other name; declared first so that ToString keeps CMMUps.
        UpHeader = 96,
        /// <summary>
        /// CMMUps shares 96 with UpHeader, so a test against either name matches the same stored
        /// value.
        /// </summary>
        CMMUps = 96,
        /// <summary>
        /// The codes from here on run 240 to 255, and they all fit in one unsigned byte.
        /// </summary>
        QuoteWorkOrderLine = 240,
        OrderWorkOrderLine = 241,
        ClaimLine = 242,
        QuoteLine = 243,
        ScheduleJobLine = 244,
        EstimateLine = 245,
        ColorDesc = 246,
        Journal = 247,
        Check = 249,
        CustShip = 250,
        PriceList = 251,
        RollInventory = 252,
        ItemInventory = 253,
        RecurPayable = 254,
        HeaderClaim = 255,
    }
}
