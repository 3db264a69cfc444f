/*
 * Maps BaseLineType to and from its single-letter database code: O for Order, B for BillingGroup
 * and P for CMMProject.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BaseLineTypeHelper
    {
        public static string BaseLineEnumToDBString(BaseLineType inBaseLineType)
        {
            string retVal = "";

            // Unknown and any unmatched value give the empty string.
            switch (inBaseLineType)
            {
                case BaseLineType.Order:
                    retVal = "O";
                    break;
                case BaseLineType.BillingGroup:
                    retVal = "B";
                    break;
                case BaseLineType.CMMProject:
                    retVal = "P";
                    break;
                default:
                    break;
            }

            return retVal;
        }

        public static BaseLineType GetBaseLineTypeFromString(string inBaseLineTypeString)
        {
            BaseLineType retVal = BaseLineType.Unknown;

            // Matching is exact and case-sensitive, so null, empty, lowercase or any other string
            // reaches the default and returns Unknown; Unknown written as the empty string
            // therefore reads back as Unknown.
            switch (inBaseLineTypeString)
            {
                case "O":
                    retVal = BaseLineType.Order;
                    break;
                case "B":
                    retVal = BaseLineType.BillingGroup;
                    break;
                case "P":
                    retVal = BaseLineType.CMMProject;
                    break;
                default:
                    break;
            }

            return retVal;
        }
    }
}
