/*
 * Extension method that turns a Country value into its English display name.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CountryExtension
    {
        public static string CountryName(this Country country)
        {
            switch (country)
            {
                case Country.NoCountrySelected:
                    return "No Country Selected";
                case Country.Canada:
                    return "Canada";
                case Country.Australia:
                    return "Australia";
                case Country.NewZealand:
                    return "New Zealand";
                case Country.UnitedKingdom:
                    return "United Kingdom";
                // Every value not listed above, including any value outside the enum, falls
                // through to "United States".
                default:
                    return "United States";
            }
        }
    }
}
