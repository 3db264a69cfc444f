/*
 * Converts AdSourceRequired values to and from their member-name strings, so a value written by
 * AdSourceRequiredToString reads back unchanged through StringToAdSourceRequired.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class AdSourceRequiredHelper
    {
        public static string AdSourceRequiredToString(AdSourceRequired adSourceRequired)
        {
            switch (adSourceRequired)
            {
                case AdSourceRequired.NotRequired:
                    return "NotRequired";
                case AdSourceRequired.NewOrdersOnly:
                    return "NewOrdersOnly";
                case AdSourceRequired.Always:
                    return "Always";
            }

            // Reached only for a value outside the three named members; the empty string returned
            // here reads back as NotRequired.
            return String.Empty;
        }

        public static AdSourceRequired StringToAdSourceRequired(string value)
        {
            switch (value)
            {
                case "NotRequired":
                    return AdSourceRequired.NotRequired;
                case "NewOrdersOnly":
                    return AdSourceRequired.NewOrdersOnly;
                case "Always":
                    return AdSourceRequired.Always;
            }

            // Matching is exact and case-sensitive, so "always", null or any unknown text falls
            // back to NotRequired.
            return AdSourceRequired.NotRequired;
        }
    }
}
