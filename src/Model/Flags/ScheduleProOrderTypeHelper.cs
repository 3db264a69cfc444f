/*
 * Converts a ScheduleProOrderType to and from its numeric code (0 OriginalInvoice, 1 NoOrder, 2
 * Claim) and gives the invoice type letter for an order type. Unknown is written as 0xFF.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ScheduleProOrderTypeHelper
    {
        public static byte Get(ScheduleProOrderType inOT)
        {
            switch(inOT)
            {
                case ScheduleProOrderType.OriginalInvoice:
                    return 0;
                case ScheduleProOrderType.NoOrder:
                    return 1;
                case ScheduleProOrderType.Claim:
                    return 2;
                default:
                    // 0xFF (255) is outside the 0 to 2 range, so Get(int) reads it back as
                    // Unknown.
                    return 0xFF;
            }
        }

        /// <summary>
        /// This overload takes an int, while the writer returns a byte. A byte passed here widens
        /// to int, so written codes read back directly. Any other integer gives Unknown.
        /// </summary>
        public static ScheduleProOrderType Get(int inOT)
        {
            switch(inOT)
            {
                case 0:
                    return ScheduleProOrderType.OriginalInvoice;
                case 1:
                    return ScheduleProOrderType.NoOrder;
                case 2:
                    return ScheduleProOrderType.Claim;
            }

            return ScheduleProOrderType.Unknown;
        }

        /// <summary>
        /// OriginalInvoice is a single space, not an empty string. Claim is "L". NoOrder, Unknown
        /// and any other value give the three-character text "N/A".
        /// </summary>
        public static string GetInvType(ScheduleProOrderType inOT)
        {
            switch(inOT)
            {
                case ScheduleProOrderType.OriginalInvoice:
                    return " ";
                case ScheduleProOrderType.Claim:
                    return "L";
                default:
                    return "N/A";
            }
        }
    }
}
