/*
 * Converts CutGapTypeFlag to and from the upper-case text stored for it, with None represented by
 * the empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CutGapHelper
    {
        public static CutGapTypeFlag Get(string value)
        {
            CutGapTypeFlag retVal = CutGapTypeFlag.None;

            // Matching is exact and case-sensitive, so "length" or "All Sides" give None. A null
            // value matches no case and also gives None.
            switch (value)
            {
                case "GUILLOTINE":
                    retVal = CutGapTypeFlag.Guillotine;
                    break;
                case "LENGTH":
                    retVal = CutGapTypeFlag.Length;
                    break;
                case "ALL SIDES":
                    retVal = CutGapTypeFlag.AllSides;
                    break;
                case "":
                    retVal = CutGapTypeFlag.None;
                    break;
            }

            return retVal;
        }

        public static string Get(CutGapTypeFlag value)
        {
            string result = "";

            // A flag outside the four listed members yields the empty string, which reads back as
            // None.
            switch (value)
            {
                case CutGapTypeFlag.Guillotine:
                    result = "GUILLOTINE";
                    break;
                case CutGapTypeFlag.Length:
                    result = "LENGTH";
                    break;
                case CutGapTypeFlag.AllSides:
                    result = "ALL SIDES";
                    break;
                case CutGapTypeFlag.None:
                    result = "";
                    break;
            }

            return result;
        }
    }
}
