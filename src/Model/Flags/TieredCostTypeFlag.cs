using System;

namespace Zenlavo.Model.Flags
{
    public enum TieredCostTypeFlag
    {
        /// <summary>
        /// This tiered cost is determined by the customer's account match code
        /// </summary>
        Manual = 0,

        /// <summary>
        /// This tiered cost is determined by the customer's ecommerce customer tiered code
        /// </summary>
        ECommerce = 1,

        /// <summary>
        /// This tiered cost is determined by a Gateway customer's account match pricing tier
        /// </summary>
        Gateway = 2,

        /// <summary>
        /// This tiered cost is determined by a Gateway customer's NTE per roll amount on matching items
        /// </summary>
        GatewayNTERoll = 3,

        /// <summary>
        /// This tiered cost is determined by a Gateway customer's NTE cut amount on matching items
        /// </summary>
        GatewayNTECut = 4,

        /// <summary>
        /// This tiered cost is determined by a Gateway customer's NTE per item amount on any matching item
        /// </summary>
        GatewayNTEItem = 5
    }
}
