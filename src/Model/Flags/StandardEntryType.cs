using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// ACH standard entry class code; Unknown is zero, so an unset value matches neither PPD nor
    /// CCD.
    /// </summary>
    public enum StandardEntryType
    {
        Unknown = 0,
        /// <summary>
        ///The SEC code for a direct deposit Credit entry to a consumer's account where the entry is for collected funds, the dollar amount is fixed and the payment is certain to be made every periodic settlement.
        /// </summary>
        PPD = 1,
        /// <summary>
        /// The SEC code for corporate-to-corporate where the funds are intended to satisfy outstanding payables with remittance information using ANSI ASC X12 format. 
        /// </summary>
        CCD = 2,
    }
}
