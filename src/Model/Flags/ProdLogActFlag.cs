/*
 * Product log activity codes 1 to 11 with Unknown as 0; each number names one routine, such as
 * QuickPricingRoll or PriceRangeEdit.
 */
using System;

namespace Zenlavo.Model.Flags
{
	public enum ProdLogActFlag
	{
		Unknown = 0,
		QuickPricingRoll = 1,
		QuickPricingItem = 2,
		QuickPricingService = 3,
		FirstTimeStoreSpecSetup = 4,
		PriceRangeEdit = 5,
		DeleteProductsRoutine = 6,
		DeleteColorsRoutine = 7,
		GeneralRangeEdit = 8,
		CopyTaggedProductsToStore = 9,
		ConvertedStoreZeroProdToStore = 10,
        ProductCostMaintenance = 11
    }
}
