/*
 * Encodes an OffTimeAccrualType as its one-letter code: S, V, H or O.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class OffTimeAccrualTypeHelper
    {
        public static string GetOffTimeAccrualString(OffTimeAccrualType offTimeType)
        {
            // Starting at "O" means Other and any unlisted member both give "O", so the code alone
            // can't tell them apart.
            string retVal = "O";

            switch (offTimeType)
            {
                case OffTimeAccrualType.Sick:
                    retVal = "S";
                    break;
                case OffTimeAccrualType.Vacation:
                    retVal = "V";
                    break;
                case OffTimeAccrualType.Holiday:
                    retVal = "H";
                    break;
                case OffTimeAccrualType.Other:
                    retVal = "O";
                    break;
            }

            return retVal;
        }
    }
}
