/*
 * Field choices for mapping, with Unknown as zero. Sold-to fields use 1 to 10 and ship-to fields
 * use 11 to 20 in the same order, each ten higher, so SoldToZip 10 pairs with ShipToZip 20. Codes
 * 21 to 24 cover the remaining fields.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum ScheduleProMapFields
    {
        Unknown = 0,
        SoldToFirstNameLastName = 1,
        SoldToLastNameFirstName = 2,
        SoldToFirstName = 3,
        SoldToLastName = 4,
        SoldToAddress1 = 5,
        SoldToAddress2 = 6,
        SoldToAddress1Address2 = 7,
        SoldToCity = 8,
        SoldToState = 9,
        SoldToZip = 10,
        ShipToFirstNameLastName = 11,
        ShipToLastNameFirstName = 12,
        ShipToFirstName = 13,
        ShipToLastName = 14,
        ShipToAddress1 = 15,
        ShipToAddress2 = 16,
        ShipToAddress1Address2 = 17,
        ShipToCity = 18,
        ShipToState = 19,
        ShipToZip = 20,
        PONumber = 21,
        JobNumber = 22,
        Telephone1 = 23,
        Telephone2 = 24
    }
}
