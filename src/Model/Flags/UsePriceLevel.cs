using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Indicates the type of Price lavel currently being used by a QuoteitemRoll or an EstimateItemCut
    /// </summary>
    public enum UsePriceLevel
    {
        /// <summary>
        /// No price levels are in use
        /// </summary>
        DoNotUse = 0,
        /// <summary>
        /// The Item roll or EstimateItemCut is using a price type from 1 to 5 to determine the correct Item price for the Item roll or line.
        /// The Euro price type also uses this level to determine the correct Euro Item price.
        /// This equates to the (current) WindowsZenlavo UseOtherPrices == 'Y'
        /// </summary>
        PriceTypeLevel = 1,
        /// <summary>
        /// The Item roll or EstimateItemCut is using the customer tiered pricing type (NOT THE REFERRAL PRICE TYPE)
        /// and a Manual or BCOE discount level to determine the correct Item price for the Item roll or line.
        /// This equates to the (current) WindowsZenlavo UseOtherPrices == Tiered
        /// </summary>
        TieredReferralType = 2,
        /// <summary>
        /// The customer's Change value holds a percent added to or taken off the price, not a
        /// price level.
        /// </summary>
        PriceModifierPercent = 3
    }
}
