/*
 * Numbers product fields for range editing as codes 1 to 62, with None as 0.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Binds ZenlavoEnumConverter for Newtonsoft.Json, passing None as the converter's argument.
    /// </summary>
    [JsonConverter(typeof(ZenlavoEnumConverter), ProductRangeEditFieldNames.None)]
    public enum ProductRangeEditFieldNames
	{
		None = 0,
		AdvertisingRebate = 1,
		ContractLabor = 2,
		Freight = 3,
		FreightAsPercentOfCost = 4,
		Load = 5,
		LoadAsPercentOfCost = 6,
		LoadPercent = 7,
		PadCost = 8,
		PurchaseRebate = 9,
		RetailLabor = 10,
		SpecialRoll = 11,
		SpecialCut = 12,
		SpecialItem = 13,
		RecoveryFee = 14,
		Supplier = 15,
		SupplierStyle = 16,
		StyleNumber = 17,
		SupplierColorDescription = 18,
		SupplierColorDescriptionNumber = 19,
		Collection = 20,
		SerialNumber = 21,
		ToxicityNumber = 22,
		/// <summary>
		/// PrivateSupplier through PrivateSerialNumber (23 to 29) sit 8 above Supplier through
		/// SerialNumber (15 to 21); for example, PrivateCollection 28 is Collection 20 plus 8.
		/// </summary>
		PrivateSupplier = 23,
		PrivateStyle = 24,
		PrivateStyleNumber = 25,
		PrivateColorDescription = 26,
		PrivateColorDescriptionNumber = 27,
		PrivateCollection = 28,
		PrivateSerialNumber = 29,
		FOB = 30,
		Manufacturer = 31,
		ProductCode = 32,
		UserLabel = 33,
		FiberType = 34,
		UnitOfMeasure = 35,
		Construction = 36,
		PriceCode = 37,
		CutIncrement = 38,
		Sample = 39,
		CutGap = 40,
		MaxTSeams = 41,
		WasteFactor = 42,
		WasteFactorType = 43,
		UserNumber = 44,
		CutGapType = 45,
		/// <summary>
		/// Codes 46 to 52 name copy-to-private actions, listed in a different order from the 23 to
		/// 29 block.
		/// </summary>
		CopySupplierToPrivate = 46,
		CopyStyleToPrivate = 47,
		CopyStyleNumberToPrivate = 48,
		CopyServicalNumberToPrivate = 49,
		CopyCollectionToPrivate = 50,
		CopyColorDescriptionToPrivate = 51,
		CopyColorNumberToPrivate = 52,
		MinimumPlankLength = 53,
		WasteRotation = 54,
		ActiveStatus = 55,
		MeasureProduct = 56,
		RemoveSamples = 57,
		CutSquare = 58,
		FreeNumeric = 59,
		/// <summary>
		/// ColorDesc, ColorNum and SerialNo are codes of their own, distinct from 18, 19 and 21.
		/// </summary>
		ColorDesc = 60,
		ColorNum = 61,
		SerialNo = 62,
	}

}
