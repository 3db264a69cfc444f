/*
 * Carries one product record of the 832 price/sales catalog between the domain model and JSON,
 * along with its lists of costs, bundles and colors. The copy constructor reads a domain product
 * into this shape for serialization, and the parameterless constructor is what Json.NET uses when
 * reading JSON back. GenerateModel goes the other way. It looks up an existing product by SeqNum
 * (or starts a new one), overwrites its scalar fields, and then merges each child list into the
 * product's existing children by sequence number.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
	/// <summary>
	/// Every public property is opted in with JsonProperty, so the JSON shape follows these
	/// property names rather than the domain model's shorter names, such as PrCode or
	/// Pid_StyleName.
	/// </summary>
	[JsonObject]
	public class EC832ProductJsonModel
	{
		/// <summary>
		/// Json.NET calls this constructor before applying JSON values. Any property missing from
		/// the payload therefore keeps the default set here, and GenerateModel later copies that
		/// default onto the domain product.
		/// </summary>
		[JsonConstructor]
		public EC832ProductJsonModel()
		{
			// SeqNum 0 is the value the child merge logic treats as "new". A product built with no
			// source and no JSON therefore gets key 0 when GenerateModel looks it up.
			SeqNum = 0;
			ProductCode = "";
			SenderID = "";
			// Enum-typed codes start at Unknown rather than the enum's zero value. This matches
			// the fallback value handed to each enum converter further down.
			TestType = ElementIdI14.Unknown;
			// The Date, Time and nullable DateTime fields default to null, not to an empty string,
			// so they serialize as absent values until a source supplies them.
			GSSegmentDate = null;
			GSSegmentTime = null;
			GSSegmentControlNumber = "";
			VersionType = "";
			CurrencyCodeType = ElementId100.Unknown;
			AccountNumber = "";
			PricingGroup = "";
			Manufacturer = "";
			StyleName = "";
			Backing = "";
			SizeCode = "";
			ManufacturerStyleName = "";
			ManufacturerStyleNumber = "";
			EffectiveDate = null;
			PendingDate = null;
			DroppedDate = null;
			BuyingGroup = "";
			ContractPrice = null;
			SellingCompany = "";
			Gauge = "";
			StyleName = "";
			MaterialClassification = "";
			Collection = "";
			PrimaryComponent = "";
			Composition = "";
			Type = "";
			WarrantyCode = "";
			WarrantyDescription = "";
			WarrantyCondition = "";
			PatternRepeatQuantity = "";
			PatternRepeatUOM = fcB2BUOMType.Unknown;
			StandardLengthQuantity = "";
			StandardLengthUOM = fcB2BUOMType.Unknown;
			StandardWidthQuantity = "";
			StandardWidthUOM = fcB2BUOMType.Unknown;
			ActualLengthQuantity = "";
			ActualLengthUOM = fcB2BUOMType.Unknown;
			ActualWidthQuantity = "";
			ActualWidthUOM = fcB2BUOMType.Unknown;
			HeigthQuantity = "";
			HeigthUOM = fcB2BUOMType.Unknown;
			ShippingWeightQuantity = "";
			ShippingWeightUOM = fcB2BUOMType.Unknown;
			FaceWeigthQuantity = "";
			FaceWeigthUOM = fcB2BUOMType.Unknown;
			SellingUnitQuantity = "";
			SellingUnitUOM = fcB2BUOMType.Unknown;
			PrivateSupplier = "";
			PrivateStyle = "";
			PrivateStyleNumber = "";
			TransactionSetPurpose = "";
			VendorName = "";
			ErrorDate = null;
			BuilderDescription = "";
			BuilderResponse = "";
			PatternDropQuantity = "";
			PatternDropUOM = fcB2BUOMType.Unknown;
			PatternLengthQuantity = "";
			PatternLengthUOM = fcB2BUOMType.Unknown;
			PatternWidthQuantity = "";
			PatternWidthUOM = fcB2BUOMType.Unknown;
			ECUniqueID = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			RecoveryFee = 0;
			RecoveryFeeUOM = fcB2BUOMType.Unknown;
			// The three lists are created here so they are never null. Json.NET's default handling
			// fills an existing list in place, so deserialized items land in these instances. A
			// payload without the array leaves the list empty, and GenerateModel's loops then do
			// nothing.
			Costs = new List<EC_832ProdCostJsonModel>();
			Bundles = new List<EC_832ProdAssocJsonModel>();
			Details = new List<EC832ColorJsonModel>();
		}

		/// <summary>
		/// Builds the JSON shape from a domain product. Chaining to this() first means a null
		/// argument yields a model filled entirely with the defaults above, and no exception is
		/// thrown.
		/// </summary>
		public EC832ProductJsonModel(Zenlavo.Model.Composite.EC832Product ec832Product) : this()
		{
			// A null source skips all copying, so the result is just the parameterless defaults
			// with empty Costs, Bundles and Details.
			if (ec832Product != null) {
				SeqNum = ec832Product.SeqNum;
				ProductCode = ec832Product.PrCode;
				SenderID = ec832Product.SenderID;
				TestType = ec832Product.TestType;
				GSSegmentDate = ec832Product.GS_Date;
				GSSegmentTime = ec832Product.GS_Time;
				GSSegmentControlNumber = ec832Product.GS_ControlNum;
				VersionType = ec832Product.VersionType;
				CurrencyCodeType = ec832Product.CurrencyCodeType;
				AccountNumber = ec832Product.AccountNum;
				PricingGroup = ec832Product.PricingGroup;
				Manufacturer = ec832Product.Manufacturer;
				StyleNumber = ec832Product.StyleNum;
				Backing = ec832Product.Backing;
				SizeCode = ec832Product.SizeCode;
				ManufacturerStyleNumber = ec832Product.ManufStyleNum;
				ManufacturerStyleName = ec832Product.ManufStyleName;
				EffectiveDate = ec832Product.EffectiveDate;
				PendingDate = ec832Product.PendingDate;
				DroppedDate = ec832Product.DroppedDate;
				BuyingGroup = ec832Product.BuyingGroup;
				ContractPrice = ec832Product.ContractPrice;
				SellingCompany = ec832Product.SellingCompany;
				Gauge = ec832Product.Gauge;
				StyleName = ec832Product.Pid_StyleName;
				MaterialClassification = ec832Product.Pid_MaterClass;
				Collection = ec832Product.Pid_Collection;
				PrimaryComponent = ec832Product.Pid_PrimComp;
				Composition = ec832Product.Pid_Composition;
				Type = ec832Product.Pid_Type;
				WarrantyCode = ec832Product.Pid_WarrantyCode;
				WarrantyDescription = ec832Product.Pid_WarrantyDecs;
				WarrantyCondition = ec832Product.Pid_WarrantyCondition;
				PatternRepeatQuantity = ec832Product.PatternRepeat_Qty;
				PatternRepeatUOM = ec832Product.PatternRepeat_UomType;
				StandardLengthQuantity = ec832Product.StdLength_Qty;
				StandardLengthUOM = ec832Product.StdLength_UomType;
				StandardWidthQuantity = ec832Product.StdWidth_Qty;
				StandardWidthUOM = ec832Product.StdWidth_UomType;
				ActualLengthQuantity = ec832Product.ActLength_Qty;
				ActualLengthUOM = ec832Product.ActLength_Uom;
				ActualWidthQuantity = ec832Product.ActWidth_Qty;
				ActualWidthUOM = ec832Product.ActWidth_UomType;
				HeigthQuantity = ec832Product.Heigth_Qty;
				HeigthUOM = ec832Product.Heigth_UomType;
				ShippingWeightQuantity = ec832Product.ShippingWeight_Qty;
				ShippingWeightUOM = ec832Product.ShippingWeight_UomType;
				FaceWeigthQuantity = ec832Product.FaceWeigth_Qty;
				FaceWeigthUOM = ec832Product.FaceWeigth_UomType;
				SellingUnitQuantity = ec832Product.SellingUnit_Qty;
				SellingUnitUOM = ec832Product.SellingUnit_UomType;
				PrivateSupplier = ec832Product.PrivSupplier;
				PrivateStyle = ec832Product.PrivStyle;
				PrivateStyleNumber = ec832Product.PrivStyleNum;
				TransactionSetPurpose = ec832Product.TransSetPur;
				VendorName = ec832Product.VendorName;
				ErrorDate = ec832Product.ErrorDate;
				BuilderDescription = ec832Product.BuilderDesc;
				BuilderResponse = ec832Product.BuilderResponse;
				PatternDropQuantity = ec832Product.PatterDrop_Qty;
				PatternDropUOM = ec832Product.PatterDrop_UOMType;
				PatternLengthQuantity = ec832Product.PatterLength_Qty;
				PatternLengthUOM = ec832Product.PatterLength_UOMType;
				PatternWidthQuantity = ec832Product.PatterWidth_Qty;
				PatternWidthUOM = ec832Product.PatterWidth_UOMType;
				ECUniqueID = ec832Product.ECUniqueID;
				InsertedBy = ec832Product.InsertedBy;
				InsertedDateTime = ec832Product.InsertedDateTime;
				LastChangedBy = ec832Product.LastChangedBy;
				LastChangedDateTime = ec832Product.LastChangedDateTime;
				RecoveryFee = ec832Product.RecoveryFee;
				RecoveryFeeUOM = ec832Product.RecoveryFeeUOMType;
				// Each child is wrapped in its own JSON model in source order, so the serialized
				// arrays keep the domain collections' ordering.
				foreach (EC_832ProdCost c in ec832Product.EC_832ProdCosts) {
					Costs.Add(new EC_832ProdCostJsonModel(c));
				}
				foreach (EC_832ProdAssoc c in ec832Product.EC_832ProdAssocs) {
					Bundles.Add(new EC_832ProdAssocJsonModel(c));
				}
				foreach (Zenlavo.Model.Composite.EC832Color c in ec832Product.EC832Colors) {
					Details.Add(new EC832ColorJsonModel(c));
				}
			}
		}

		/// <summary>
		/// SeqNum is the key GenerateModel passes to EC832Product.Get to find the record to update.
		/// Round-tripping it unchanged is what turns a later GenerateModel call into an update
		/// rather than a new product.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public String ProductCode { get; set; }

		[JsonProperty]
		public String SenderID { get; set; }

		/// <summary>
		/// The extra attribute argument is forwarded by Json.NET to the converter's constructor.
		/// Each enum property passes its own Unknown member this way.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ElementIdI14.Unknown)]
		public ElementIdI14 TestType { get; set; }

		/// <summary>
		/// Date and Time use dedicated converters, so these fields keep whatever textual format
		/// those converters define rather than Json.NET's default date handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date GSSegmentDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time GSSegmentTime { get; set; }

		[JsonProperty]
		public String GSSegmentControlNumber { get; set; }

		[JsonProperty]
		public String VersionType { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ElementId100.Unknown)]
		public ElementId100 CurrencyCodeType { get; set; }

		[JsonProperty]
		public String AccountNumber { get; set; }

		[JsonProperty]
		public String PricingGroup { get; set; }

		[JsonProperty]
		public String Manufacturer { get; set; }

		[JsonProperty]
		public String StyleNumber { get; set; }

		[JsonProperty]
		public String Backing { get; set; }

		[JsonProperty]
		public String SizeCode { get; set; }

		[JsonProperty]
		public String ManufacturerStyleNumber { get; set; }

		[JsonProperty]
		public String ManufacturerStyleName { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EffectiveDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PendingDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DroppedDate { get; set; }

		[JsonProperty]
		public String BuyingGroup { get; set; }

		[JsonProperty]
		public String ContractPrice { get; set; }

		[JsonProperty]
		public String SellingCompany { get; set; }

		[JsonProperty]
		public String Gauge { get; set; }

		[JsonProperty]
		public String StyleName { get; set; }

		[JsonProperty]
		public String MaterialClassification { get; set; }

		[JsonProperty]
		public String Collection { get; set; }

		[JsonProperty]
		public String PrimaryComponent { get; set; }

		[JsonProperty]
		public String Composition { get; set; }

		[JsonProperty]
		public String Type { get; set; }

		[JsonProperty]
		public String WarrantyCode { get; set; }

		[JsonProperty]
		public String WarrantyDescription { get; set; }

		[JsonProperty]
		public String WarrantyCondition { get; set; }

		[JsonProperty]
		public String PatternRepeatQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType PatternRepeatUOM { get; set; }

		[JsonProperty]
		public String StandardLengthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType StandardLengthUOM { get; set; }

		[JsonProperty]
		public String StandardWidthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType StandardWidthUOM { get; set; }

		[JsonProperty]
		public String ActualLengthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType ActualLengthUOM { get; set; }

		[JsonProperty]
		public String ActualWidthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType ActualWidthUOM { get; set; }

		[JsonProperty]
		public String HeigthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType HeigthUOM { get; set; }

		[JsonProperty]
		public String ShippingWeightQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType ShippingWeightUOM { get; set; }

		[JsonProperty]
		public String FaceWeigthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType FaceWeigthUOM { get; set; }

		[JsonProperty]
		public String SellingUnitQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType SellingUnitUOM { get; set; }

		[JsonProperty]
		public String PrivateSupplier { get; set; }

		[JsonProperty]
		public String PrivateStyle { get; set; }

		[JsonProperty]
		public String PrivateStyleNumber { get; set; }

		[JsonProperty]
		public String TransactionSetPurpose { get; set; }

		[JsonProperty]
		public String VendorName { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ErrorDate { get; set; }

		[JsonProperty]
		public String BuilderDescription { get; set; }

		[JsonProperty]
		public String BuilderResponse { get; set; }

		[JsonProperty]
		public String PatternDropQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType PatternDropUOM { get; set; }

		[JsonProperty]
		public String PatternLengthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType PatternLengthUOM { get; set; }

		[JsonProperty]
		public String PatternWidthQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType PatternWidthUOM { get; set; }

		[JsonProperty]
		public String ECUniqueID { get; set; }

		[JsonProperty]
		public String InsertedBy { get; set; }

		/// <summary>
		/// Unlike the Date fields, the audit timestamps are plain nullable DateTime values with no
		/// custom converter. They use Json.NET's standard date serialization and are written as
		/// null when unset.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public String LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// RecoveryFee is a non-nullable Double, so a missing JSON value becomes 0. Unlike the
		/// string and date fields, it cannot be told apart from an explicit zero.
		/// </summary>
		[JsonProperty]
		public Double RecoveryFee { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
		public fcB2BUOMType RecoveryFeeUOM { get; set; }

		/// <summary>
		/// The setter is private, but the JsonProperty attribute still allows Json.NET to assign
		/// it. External code can only change the list's contents, not swap the list itself.
		/// </summary>
		[JsonProperty]
		public List<EC_832ProdCostJsonModel> Costs { get; private set; }

		[JsonProperty]
		public List<EC_832ProdAssocJsonModel> Bundles { get; private set; }

		[JsonProperty]
		public List<EC832ColorJsonModel> Details { get; private set; }

		/// <summary>
		/// Produces a domain product from this JSON. It fetches the record with the same SeqNum (or
		/// starts a new one) and copies every scalar over it. Children from the JSON are then
		/// merged into the product's existing children, and children already on the product are
		/// never removed.
		/// </summary>
		public Zenlavo.Model.Composite.EC832Product GenerateModel()
		{
			// If the lookup returns null for this SeqNum, a fresh product is created. Either way,
			// the rest of the method writes into this one object.
			Zenlavo.Model.Composite.EC832Product newEc832Product = Zenlavo.Model.Composite.EC832Product.Get(SeqNum);
			if (newEc832Product is null) {
				newEc832Product = new Zenlavo.Model.Composite.EC832Product();
			}
			// Scalars are assigned unconditionally, so a field absent from the JSON overwrites the
			// stored value with its constructor default. For example, a missing Gauge becomes ""
			// and a missing TestType becomes Unknown.
			newEc832Product.SeqNum = SeqNum;
			newEc832Product.PrCode = ProductCode;
			newEc832Product.SenderID = SenderID;
			newEc832Product.TestType = TestType;
			newEc832Product.GS_Date = GSSegmentDate;
			newEc832Product.GS_Time = GSSegmentTime;
			newEc832Product.GS_ControlNum = GSSegmentControlNumber;
			newEc832Product.VersionType = VersionType;
			newEc832Product.CurrencyCodeType = CurrencyCodeType;
			newEc832Product.AccountNum = AccountNumber;
			newEc832Product.PricingGroup = PricingGroup;
			newEc832Product.Manufacturer = Manufacturer;
			newEc832Product.StyleNum = StyleNumber;
			newEc832Product.Backing = Backing;
			newEc832Product.SizeCode = SizeCode;
			newEc832Product.ManufStyleNum = ManufacturerStyleNumber;
			newEc832Product.ManufStyleName = ManufacturerStyleName;
			newEc832Product.EffectiveDate = EffectiveDate;
			newEc832Product.PendingDate = PendingDate;
			newEc832Product.DroppedDate = DroppedDate;
			newEc832Product.BuyingGroup = BuyingGroup;
			newEc832Product.ContractPrice = ContractPrice;
			newEc832Product.SellingCompany = SellingCompany;
			newEc832Product.Gauge = Gauge;
			newEc832Product.Pid_StyleName = StyleName;
			newEc832Product.Pid_MaterClass = MaterialClassification;
			newEc832Product.Pid_Collection = Collection;
			newEc832Product.Pid_PrimComp = PrimaryComponent;
			newEc832Product.Pid_Composition = Composition;
			newEc832Product.Pid_Type = Type;
			newEc832Product.Pid_WarrantyCode = WarrantyCode;
			newEc832Product.Pid_WarrantyDecs = WarrantyDescription;
			newEc832Product.Pid_WarrantyCondition = WarrantyCondition;
			newEc832Product.PatternRepeat_Qty = PatternRepeatQuantity;
			newEc832Product.PatternRepeat_UomType = PatternRepeatUOM;
			newEc832Product.StdLength_Qty = StandardLengthQuantity;
			newEc832Product.StdLength_UomType = StandardLengthUOM;
			newEc832Product.StdWidth_Qty = StandardWidthQuantity;
			newEc832Product.StdWidth_UomType = StandardWidthUOM;
			newEc832Product.ActLength_Qty = ActualLengthQuantity;
			newEc832Product.ActLength_Uom = ActualLengthUOM;
			newEc832Product.ActWidth_Qty = ActualWidthQuantity;
			newEc832Product.ActWidth_UomType = ActualWidthUOM;
			newEc832Product.Heigth_Qty = HeigthQuantity;
			newEc832Product.Heigth_UomType = HeigthUOM;
			newEc832Product.ShippingWeight_Qty = ShippingWeightQuantity;
			newEc832Product.ShippingWeight_UomType = ShippingWeightUOM;
			newEc832Product.FaceWeigth_Qty = FaceWeigthQuantity;
			newEc832Product.FaceWeigth_UomType = FaceWeigthUOM;
			newEc832Product.SellingUnit_Qty = SellingUnitQuantity;
			newEc832Product.SellingUnit_UomType = SellingUnitUOM;
			newEc832Product.PrivSupplier = PrivateSupplier;
			newEc832Product.PrivStyle = PrivateStyle;
			newEc832Product.PrivStyleNum = PrivateStyleNumber;
			newEc832Product.TransSetPur = TransactionSetPurpose;
			newEc832Product.VendorName = VendorName;
			newEc832Product.ErrorDate = ErrorDate;
			newEc832Product.BuilderDesc = BuilderDescription;
			newEc832Product.BuilderResponse = BuilderResponse;
			newEc832Product.PatterDrop_Qty = PatternDropQuantity;
			newEc832Product.PatterDrop_UOMType = PatternDropUOM;
			newEc832Product.PatterLength_Qty = PatternLengthQuantity;
			newEc832Product.PatterLength_UOMType = PatternLengthUOM;
			newEc832Product.PatterWidth_Qty = PatternWidthQuantity;
			newEc832Product.PatterWidth_UOMType = PatternWidthUOM;
			newEc832Product.ECUniqueID = ECUniqueID;
			newEc832Product.InsertedBy = InsertedBy;
			newEc832Product.InsertedDateTime = InsertedDateTime;
			newEc832Product.LastChangedBy = LastChangedBy;
			newEc832Product.LastChangedDateTime = LastChangedDateTime;
			newEc832Product.RecoveryFee = RecoveryFee;
			newEc832Product.RecoveryFeeUOMType = RecoveryFeeUOM;
			{
				// Bundles are handled before costs and colors. Each block is scoped in its own
				// braces so the loop variables don't collide.
				EC_832ProdAssoc newEc832ProdAssoc = null;
				foreach (EC_832ProdAssocJsonModel jsonModel in Bundles) {
					newEc832ProdAssoc = jsonModel.GenerateModel();
					bool merged = false;
					foreach (EC_832ProdAssoc ec832ProdAssoc in newEc832Product.EC_832ProdAssocs) {
						// Only the first match is merged because of the break. If the JSON holds
						// two bundles with the same SeqNum, the first is appended, and the second
						// then finds that new row and merges into it instead of adding a
						// duplicate. A new bundle with SeqNum 0 matches nothing and is always added.
						if (newEc832ProdAssoc.SeqNum != 0 && ec832ProdAssoc.SeqNum == newEc832ProdAssoc.SeqNum) {
							ec832ProdAssoc.Merge(newEc832ProdAssoc);
							merged = true;
							break;
						}
					}
					// A bundle that matched nothing, including every bundle whose SeqNum is 0, is
					// appended to the product's collection. Later JSON bundles in the same loop
					// can then match it.
					if (!merged) {
						newEc832Product.EC_832ProdAssocs.Add(newEc832ProdAssoc);
					}
				}
			}
			{
				// Costs follow the same merge-or-append rule as bundles, keyed on the cost's own
				// SeqNum.
				EC_832ProdCost newEc832ProdCost = null;
				foreach (EC_832ProdCostJsonModel jsonModel in Costs) {
					newEc832ProdCost = jsonModel.GenerateModel();
					bool merged = false;
					foreach (EC_832ProdCost ec832ProdCost in newEc832Product.EC_832ProdCosts) {
						// Worked example: the product holds costs with SeqNum 3 and 5, and the
						// JSON lists 5, 0 and 7. Cost 5 merges into the existing 5, while 0 and 7
						// match nothing and are appended. The collection ends up as 3, 5, 0, 7.
						if (newEc832ProdCost.SeqNum != 0 && ec832ProdCost.SeqNum == newEc832ProdCost.SeqNum) {
							ec832ProdCost.Merge(newEc832ProdCost);
							merged = true;
							break;
						}
					}
					if (!merged) {
						newEc832Product.EC_832ProdCosts.Add(newEc832ProdCost);
					}
				}
			}
			{
				// Colors are matched through their nested EC_832Color record rather than a SeqNum
				// on the color object itself.
				Zenlavo.Model.Composite.EC832Color newEc832Color = null;
				foreach (EC832ColorJsonModel jsonModel in Details) {
					newEc832Color = jsonModel.GenerateModel();
					bool merged = false;
					foreach (Zenlavo.Model.Composite.EC832Color ec832Color in newEc832Product.EC832Colors) {
						// This comparison has no zero guard, unlike the bundle and cost loops. A
						// JSON color with SeqNum 0 therefore merges into the first existing color
						// whose SeqNum is also 0, and is appended only if no such color exists.
						if (ec832Color.EC_832Color.SeqNum == newEc832Color.EC_832Color.SeqNum) {
							ec832Color.Merge(newEc832Color);
							merged = true;
							break;
						}
					}
					if (!merged) {
						newEc832Product.EC832Colors.Add(newEc832Color);
					}
				}
			}
			// The returned product may be the same instance Get returned, now carrying the JSON's
			// scalars and merged children. It is changed in place and not copied.
			return newEc832Product;
		}
	}
}
