/*
 * Translates three BidPro range-edit enums to and from stored integers, with one static helper per
 * enum, each having a Get(int) decoder and a Get(enum) encoder. BidProRangeEditTypeHelper says
 * whether an edit is a header edit (1) or a line edit (2), BidProRangeEditLineHelper numbers the
 * line fields 1 to 17, and BidProRangeEditHeaderHelper numbers the header fields 1 to 14. Each
 * helper decodes any unlisted integer to Unknown and encodes Unknown or any unlisted member as 0,
 * so 0 is the shared empty value. The header and line numbers overlap, so a stored field number
 * can only be decoded once it is known which of the two lists it belongs to.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BidProRangeEditTypeHelper
    {
        /// <summary>
        /// Any value other than 1 or 2, including 0 and negatives, decodes to Unknown. For example,
        /// Get(7) returns Unknown, and encoding that gives 0.
        /// </summary>
        public static BidProRangeEditType Get(int value)
        {
            BidProRangeEditType retVal = BidProRangeEditType.Unknown;

            // The explicit default repeats the initial Unknown, so the result is Unknown for every
            // value not listed.
            switch (value)
            {
                case 1:
                    retVal = BidProRangeEditType.HeaderEdit;
                    break;
                case 2:
                    retVal = BidProRangeEditType.LineEdit;
                    break;
                default:
                    retVal = BidProRangeEditType.Unknown;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Encodes HeaderEdit as 1 and LineEdit as 2. Unknown and any other member fall to the
        /// default and give 0, which Get(int) turns back into Unknown.
        /// </summary>
        public static int Get(BidProRangeEditType value)
        {
            int retVal = 0;

            // The default branch also covers any integer cast into the enum that has no named
            // member.
            switch (value)
            {
                case BidProRangeEditType.HeaderEdit:
                    retVal = 1;
                    break;
                case BidProRangeEditType.LineEdit:
                    retVal = 2;
                    break;
                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }
    }

    /// <summary>
    /// Numbers the line fields in a fixed order, Allowed before Actual for each measure (width,
    /// length, quantity, price, cost, gross profit percent), followed by area, supplier and the two
    /// user-defined labels.
    /// </summary>
    public static class BidProRangeEditLineHelper
    {
        /// <summary>
        /// Decodes a stored field number from 1 to 17; anything outside that range decodes to
        /// Unknown. For example, 12 gives AllowedGrossProfitPercent and 13 gives
        /// AcutalGrossProfitPercent.
        /// </summary>
        public static BidProRangeEditLine Get(int value)
        {
            BidProRangeEditLine retVal = BidProRangeEditLine.Unknown;

            // The integer is checked only by the switch, so a negative or very large stored value
            // is treated the same as 0.
            switch (value)
            {
                case 1:
                    retVal = BidProRangeEditLine.FullProductInformation;
                    break;
                case 2:
                    retVal = BidProRangeEditLine.AllowedWidth;
                    break;
                case 3:
                    retVal = BidProRangeEditLine.ActualWidth;
                    break;
                case 4:
                    retVal = BidProRangeEditLine.AllowedLength;
                    break;
                case 5:
                    retVal = BidProRangeEditLine.ActualLength;
                    break;
                case 6:
                    retVal = BidProRangeEditLine.AllowedQuantity;
                    break;
                case 7:
                    retVal = BidProRangeEditLine.ActualQuantity;
                    break;
                case 8:
                    retVal = BidProRangeEditLine.AllowedPrice;
                    break;
                case 9:
                    retVal = BidProRangeEditLine.ActualPrice;
                    break;
                case 10:
                    retVal = BidProRangeEditLine.AllowedCost;
                    break;
                case 11:
                    retVal = BidProRangeEditLine.ActualCost;
                    break;
                case 12:
                    retVal = BidProRangeEditLine.AllowedGrossProfitPercent;
                    break;
                case 13:
                    retVal = BidProRangeEditLine.AcutalGrossProfitPercent;
                    break;
                case 14:
                    retVal = BidProRangeEditLine.Area;
                    break;
                case 15:
                    retVal = BidProRangeEditLine.Supplier;
                    break;
                case 16:
                    retVal = BidProRangeEditLine.UserDefindedLineLabel1;
                    break;
                case 17:
                    retVal = BidProRangeEditLine.UserDefindedLineLabel2;
                    break;
                default:
                    retVal = BidProRangeEditLine.Unknown;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// This method must stay the exact inverse of Get(int). A number changed or added in one
        /// switch has to be changed in the other, or a saved field reads back as a different one.
        /// Unknown encodes to 0.
        /// </summary>
        public static int Get(BidProRangeEditLine value)
        {
            int retVal = 0;

            // Each case mirrors one case of Get(int) above; for example, AcutalGrossProfitPercent
            // gives 13, and Get(13) returns it again.
            switch (value)
            {
                case BidProRangeEditLine.FullProductInformation:
                    retVal = 1;
                    break;
                case BidProRangeEditLine.AllowedWidth:
                    retVal = 2;
                    break;
                case BidProRangeEditLine.ActualWidth:
                    retVal = 3;
                    break;
                case BidProRangeEditLine.AllowedLength:
                    retVal = 4;
                    break;
                case BidProRangeEditLine.ActualLength:
                    retVal = 5;
                    break;
                case BidProRangeEditLine.AllowedQuantity:
                    retVal = 6;
                    break;
                case BidProRangeEditLine.ActualQuantity:
                    retVal = 7;
                    break;
                case BidProRangeEditLine.AllowedPrice:
                    retVal = 8;
                    break;
                case BidProRangeEditLine.ActualPrice:
                    retVal = 9;
                    break;
                case BidProRangeEditLine.AllowedCost:
                    retVal = 10;
                    break;
                case BidProRangeEditLine.ActualCost:
                    retVal = 11;
                    break;
                case BidProRangeEditLine.AllowedGrossProfitPercent:
                    retVal = 12;
                    break;
                case BidProRangeEditLine.AcutalGrossProfitPercent:
                    retVal = 13;
                    break;
                case BidProRangeEditLine.Area:
                    retVal = 14;
                    break;
                case BidProRangeEditLine.Supplier:
                    retVal = 15;
                    break;
                case BidProRangeEditLine.UserDefindedLineLabel1:
                    retVal = 16;
                    break;
                case BidProRangeEditLine.UserDefindedLineLabel2:
                    retVal = 17;
                    break;
                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }
    }

    /// <summary>
    /// Numbers the header fields 1 to 14. These numbers share the range 1 to 14 with the line
    /// fields, so 1 means Customer here but FullProductInformation in BidProRangeEditLineHelper.
    /// </summary>
    public static class BidProRangeEditHeaderHelper
    {
        /// <summary>
        /// Values outside 1 to 14, such as 0 or 15, decode to Unknown; 15 is a valid line field
        /// number but has no header meaning.
        /// </summary>
        public static BidProRangeEditHeader Get(int value)
        {
            BidProRangeEditHeader retVal = BidProRangeEditHeader.Unknown;

            switch (value)
            {
                case 1:
                    retVal = BidProRangeEditHeader.Customer;
                    break;
                case 2:
                    retVal = BidProRangeEditHeader.CustomerType;
                    break;
                case 3:
                    retVal = BidProRangeEditHeader.Project;
                    break;
                case 4:
                    retVal = BidProRangeEditHeader.Overage;
                    break;
                case 5:
                    retVal = BidProRangeEditHeader.JobName;
                    break;
                case 6:
                    retVal = BidProRangeEditHeader.JobPhone;
                    break;
                case 7:
                    retVal = BidProRangeEditHeader.JobNumber;
                    break;
                case 8:
                    retVal = BidProRangeEditHeader.Model;
                    break;
                case 9:
                    retVal = BidProRangeEditHeader.Salesperson1;
                    break;
                case 10:
                    retVal = BidProRangeEditHeader.Salesperson2;
                    break;
                case 11:
                    retVal = BidProRangeEditHeader.CustomerTelephone1;
                    break;
                case 12:
                    retVal = BidProRangeEditHeader.CustomerTelephone2;
                    break;
                case 13:
                    retVal = BidProRangeEditHeader.UserDefindedHeaderLabel1;
                    break;
                case 14:
                    retVal = BidProRangeEditHeader.UserDefindedHeaderLabel2;
                    break;
                default:
                    retVal = BidProRangeEditHeader.Unknown;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Inverse of Get(int): for example, Salesperson2 encodes to 10, and Get(10) returns
        /// Salesperson2. Unknown and unlisted members give 0.
        /// </summary>
        public static int Get(BidProRangeEditHeader value)
        {
            int retVal = 0;

            // The telephone fields and the user-defined label fields come in consecutive pairs,
            // 11–12 and 13–14, matching the pairs decoded in Get(int).
            switch (value)
            {
                case BidProRangeEditHeader.Customer:
                    retVal = 1;
                    break;
                case BidProRangeEditHeader.CustomerType:
                    retVal = 2;
                    break;
                case BidProRangeEditHeader.Project:
                    retVal = 3;
                    break;
                case BidProRangeEditHeader.Overage:
                    retVal = 4;
                    break;
                case BidProRangeEditHeader.JobName:
                    retVal = 5;
                    break;
                case BidProRangeEditHeader.JobPhone:
                    retVal = 6;
                    break;
                case BidProRangeEditHeader.JobNumber:
                    retVal = 7;
                    break;
                case BidProRangeEditHeader.Model:
                    retVal = 8;
                    break;
                case BidProRangeEditHeader.Salesperson1:
                    retVal = 9;
                    break;
                case BidProRangeEditHeader.Salesperson2:
                    retVal = 10;
                    break;
                case BidProRangeEditHeader.CustomerTelephone1:
                    retVal = 11;
                    break;
                case BidProRangeEditHeader.CustomerTelephone2:
                    retVal = 12;
                    break;
                case BidProRangeEditHeader.UserDefindedHeaderLabel1:
                    retVal = 13;
                    break;
                case BidProRangeEditHeader.UserDefindedHeaderLabel2:
                    retVal = 14;
                    break;
                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }
    }
}
