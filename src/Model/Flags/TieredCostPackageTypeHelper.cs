/*
 * Converts TieredCostPackageTypeFlag to and from two-letter codes (CT, PL, TL, CH), with None
 * stored as the empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class TieredCostPackageTypeHelper
    {
        public static TieredCostPackageTypeFlag Get(string value)
        {
            // Carton is preset, not None, so unknown text such as "XX", lower-case "ct" or null
            // reads as Carton. Only the empty string gives None.
            TieredCostPackageTypeFlag retVal = TieredCostPackageTypeFlag.Carton;

            switch (value)
            {
                case "CT":
                    retVal = TieredCostPackageTypeFlag.Carton;
                    break;
                case "PL":
                    retVal = TieredCostPackageTypeFlag.Pallet;
                    break;
                case "TL":
                    retVal = TieredCostPackageTypeFlag.Truckload;
                    break;
                case "CH":
                    retVal = TieredCostPackageTypeFlag.Container;
                    break;
                case "":
                    retVal = TieredCostPackageTypeFlag.None;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same pairs as the string overload, so every listed member, None included,
        /// round-trips through its code.
        /// </summary>
        public static string Get(TieredCostPackageTypeFlag value)
        {
            string retVal = "";

            // Any flag outside the five listed is written as the empty string, which reads back as
            // None.
            switch (value)
            {
                case TieredCostPackageTypeFlag.Carton:
                    retVal = "CT";
                    break;
                case TieredCostPackageTypeFlag.Pallet:
                    retVal = "PL";
                    break;
                case TieredCostPackageTypeFlag.Truckload:
                    retVal = "TL";
                    break;
                case TieredCostPackageTypeFlag.Container:
                    retVal = "CH";
                    break;
                case TieredCostPackageTypeFlag.None:
                    retVal = "";
                    break;
            }

            return retVal;
        }
    }
}
