/*
 * Translates CommissionBaseType to and from the string codes "1" through "4", in the order
 * Written, Delivered, DeliveredAndPaid, DeliveredAndPaidLessRetainage.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CommissionBaseTypeHelper
    {
        public static CommissionBaseType GetCommissionBaseType(string inValue)
        {
            CommissionBaseType retVal = CommissionBaseType.Unknown;

            // Codes must match exactly, so " 1", "01", "5" or null all leave the result at
            // Unknown.
            switch (inValue)
            {
                case "1":
                    retVal = CommissionBaseType.Written;
                    break;
                case "2":
                    retVal = CommissionBaseType.Delivered;
                    break;
                case "3":
                    retVal = CommissionBaseType.DeliveredAndPaid;
                    break;
                case "4":
                    retVal = CommissionBaseType.DeliveredAndPaidLessRetainage;
                    break;
            }

            return retVal;
        }

        public static string GetCommissionBaseType(CommissionBaseType inValue)
        {
            // Unknown, and any value not listed, becomes the empty string, which the string
            // overload maps back to Unknown. The round trip therefore holds for all five outcomes.
            string retVal = "";

            switch (inValue)
            {
                case CommissionBaseType.Written:
                    retVal = "1";
                    break;
                case CommissionBaseType.Delivered:
                    retVal = "2";
                    break;
                case CommissionBaseType.DeliveredAndPaid:
                    retVal = "3";
                    break;
                case CommissionBaseType.DeliveredAndPaidLessRetainage:
                    retVal = "4";
                    break;
            }

            return retVal;
        }
    }
}
