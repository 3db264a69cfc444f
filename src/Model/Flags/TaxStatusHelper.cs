/*
 * Converts between one-letter tax status codes and the TaxStatus enum. Reading "E" depends on the
 * configured country, which is read from DbLogon on every call.
 */
using System;

using Zenlavo.Database;

namespace Zenlavo.Model.Flags
{
    public static class TaxStatusHelper
    {
        public static TaxStatus GetTaxStatus(string status)
        {
            // Trim and ToUpper make " e " equal to "E". A null status throws
            // NullReferenceException, and any unrecognized code is treated as taxable.
            switch (status.Trim().ToUpper())
            {
                case "E": return DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada ? TaxStatus.CanadaPST : TaxStatus.Exempt;
                case "G": return TaxStatus.CanadaGST;
                case "B": return TaxStatus.CanadaAll;
                case "R": return TaxStatus.Resale;
                case "T":
                default:
                    return TaxStatus.Tax;
            }
        }

        public static string GetTaxStatusString(TaxStatus taxStatus)
        {
            // CanadaGST and CanadaAll have their own codes; Resale and anything else map to "R",
            // which GetTaxStatus reads back as Resale.
            switch (taxStatus)
            {
                case TaxStatus.Tax: return "T";
                // Both write "E", so a CanadaPST value read back under a non-Canada configuration
                // becomes Exempt.
                case TaxStatus.Exempt:
                case TaxStatus.CanadaPST: return "E";
                case TaxStatus.CanadaGST: return "G";
                case TaxStatus.CanadaAll: return "B";
                default: return "R";
            }
        }
    }
}
