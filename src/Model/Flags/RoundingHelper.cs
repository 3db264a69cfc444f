/*
 * Converts RoundingFlag to and from a one-character code string. The codes are "A", "9", "4", "N",
 * "I", "D", "0", "C" and "B". Both overloads use the same nine pairs, so every listed member
 * round-trips.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class RoundingHelper
    {
        public static string Get(RoundingFlag value)
        {
            // "A" is the preset, so a flag outside the nine listed is written with ActualPrice's
            // code.
            string retVal = "A";

            switch (value)
            {
                case RoundingFlag.ActualPrice:
                    retVal = "A";
                    break;
                case RoundingFlag.Round99:
                    retVal = "9";
                    break;
                case RoundingFlag.Round99_49:
                    retVal = "4";
                    break;
                case RoundingFlag.NearestNickel:
                    retVal = "N";
                    break;
                case RoundingFlag.NearestDime:
                    retVal = "I";
                    break;
                case RoundingFlag.RoundDollars:
                    retVal = "D";
                    break;
                case RoundingFlag.TruncateCents:
                    retVal = "0";
                    break;
                case RoundingFlag.RoundCents:
                    retVal = "C";
                    break;
                case RoundingFlag.RoundDollarCents:
                    retVal = "B";
                    break;
            }

            return retVal;
        }

        public static RoundingFlag Get(string value)
        {
            RoundingFlag retVal = RoundingFlag.ActualPrice;

            // Matching is exact and case-sensitive: "n" is not "N". Lower case, longer text, an
            // empty string or null all match nothing, and the value silently becomes ActualPrice.
            switch (value)
            {
                case "A":
                    retVal = RoundingFlag.ActualPrice;
                    break;
                case "9":
                    retVal = RoundingFlag.Round99;
                    break;
                case "4":
                    retVal = RoundingFlag.Round99_49;
                    break;
                case "N":
                    retVal = RoundingFlag.NearestNickel;
                    break;
                case "I":
                    retVal = RoundingFlag.NearestDime;
                    break;
                case "D":
                    retVal = RoundingFlag.RoundDollars;
                    break;
                // The digit zero, not the letter O, selects TruncateCents. NearestDime uses "I",
                // while "D" belongs to RoundDollars.
                case "0":
                    retVal = RoundingFlag.TruncateCents;
                    break;
                case "C":
                    retVal = RoundingFlag.RoundCents;
                    break;
                case "B":
                    retVal = RoundingFlag.RoundDollarCents;
                    break;
            }

            return retVal;
        }
    }
}
