/*
 * Converts StandardEntryType to and from the three-letter codes CCD and PPD.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class StandardEntryFlagHelper
    {
        public static StandardEntryType GetStandardEntryType(string inType)
        {
            StandardEntryType reType = StandardEntryType.Unknown;

            // Matching is exact and case-sensitive, so "ccd", null or any other code gives
            // Unknown.
            switch (inType)
            {
                case "CCD":
                    reType = StandardEntryType.CCD;
                    break;
                case "PPD":
                    reType = StandardEntryType.PPD;
                    break;
            }

            return reType;
        }

        public static string GetStandardEntryType(StandardEntryType inType)
        {
            // Unknown and any unlisted member are written as the empty string, which
            // GetStandardEntryType(string) reads back as Unknown.
            string reType = "";

            switch (inType)
            {
                case StandardEntryType.PPD:
                    reType = "PPD";
                    break;
                case StandardEntryType.CCD:
                    reType = "CCD";
                    break;
            }

            return reType;
        }
    }
}
