/*
 * Carries one Sam_Product row, a product with cost, rebate, price, dimension and descriptive text
 * fields, between the Zenlavo.Model.Common.Sam_Product entity and JSON. Newtonsoft builds it
 * through the private constructor, which seeds defaults, then assigns the properties present in
 * the JSON; the public constructor instead copies an entity field by field. GenerateModel runs the
 * copy in reverse onto the stored entity with the same SeqNum or a new one, and ToJsonModel maps a
 * list. Each field therefore appears in four places (default, copy-in, property and copy-out), and
 * a new field must be added to all four to round-trip.
 */
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common
{
	/// <summary> 
	///Sam_ProductJsonModel object 
	/// </summary> 
	[Newtonsoft.Json.JsonObject]
	public class Sam_ProductJsonModel
	{
		/// <summary>
		/// Private, so code outside the class must use the entity constructor. Newtonsoft still
		/// calls it because of this attribute, then sets each JsonProperty found in the input.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private Sam_ProductJsonModel()
		{
			// Numeric defaults are 0 and text defaults are empty, so a JSON body without MSRP or
			// Supplier yields MSRP 0 and an empty Supplier.
			SeqNum = 0; 
			PrCode = "";
			Manufacturer = "";
			Supplier = "";
			PrivLabelCo = "";
			Supplier_Style = "";
			Private_Style = "";
			FiberManf = "";
			// An omitted cost and an explicit 0 cost look the same after deserialization.
			RollCost = 0; 
			CutCost = 0; 
			PadCost = 0; 
			ContractLabor = 0; 
			RetailLabor = 0; 
			FreightFactor = 0; 
			SpecialRollCost = 0; 
			SpecialCutCost = 0; 
			PurchaseRebate = 0; 
			AdvertisingRebate = 0; 
			StyleType = "";
			SampleType = "";
			FiberType = "";
			AdhesiveType = "";
			SeamSealer = "";
			Quality = "";
			Warranty = "";
			StyleNum = "";
			Units = "";
			SerialNo = "";
			FOBPoint = "";
			PrivStyleNum = "";
			PrivSerialNo = "";
			// InActiveDate starts null, as do the two timestamps; every other reference field
			// starts as an empty string.
			InActiveDate = null; 
			Collection = "";
			RollLength = 0; 
			RollWidth = 0; 
			Backing = "";
			PileHeight = 0; 
			Weight = 0; 
			ToxicityNum = "";
			ItemLength = "";
			ItemWidth = "";
			FHANum = "";
			MSRP = 0; 
			UserField = "";
			SenderID = "";
			AcctNum = "";
			ECProductID = "";
			BuyConversion = 0; 
			SellConversion = 0; 
			Price1 = 0; 
			Price2 = 0; 
			Price3 = 0; 
			Price4 = 0; 
			Price5 = 0; 
			Price6 = 0; 
			Price7 = 0; 
			Price8 = 0; 
			Price9 = 0; 
			Price10 = 0; 
			Price11 = 0; 
			Price12 = 0; 
			FreeText = "";
			SKU = "";
			Store_Code = 0; 
			PatternLength = 0; 
			PatternWidth = 0; 
			PatternDrop = 0; 
			ECSizeID = "";
			WarrantyMap = 0; 
			Species = "";
			InsertedBy = "";
			InsertedDateTime = null; 
			LastChangedBy = "";
			LastChangedDateTime = null; 
		}
		public Sam_ProductJsonModel(Zenlavo.Model.Common.Sam_Product sam_product) : this()
		{
			// With a null entity the constructor returns the defaults from this(). Otherwise every
			// source value replaces its default, nulls included, so a null string on the entity
			// remains null here.
			if (sam_product != null)
			{
				SeqNum = sam_product.SeqNum;
				PrCode = sam_product.PrCode;
				Manufacturer = sam_product.Manufacturer;
				Supplier = sam_product.Supplier;
				PrivLabelCo = sam_product.PrivLabelCo;
				Supplier_Style = sam_product.Supplier_Style;
				Private_Style = sam_product.Private_Style;
				FiberManf = sam_product.FiberManf;
				RollCost = sam_product.RollCost;
				CutCost = sam_product.CutCost;
				PadCost = sam_product.PadCost;
				ContractLabor = sam_product.ContractLabor;
				RetailLabor = sam_product.RetailLabor;
				FreightFactor = sam_product.FreightFactor;
				SpecialRollCost = sam_product.SpecialRollCost;
				SpecialCutCost = sam_product.SpecialCutCost;
				PurchaseRebate = sam_product.PurchaseRebate;
				AdvertisingRebate = sam_product.AdvertisingRebate;
				StyleType = sam_product.StyleType;
				SampleType = sam_product.SampleType;
				FiberType = sam_product.FiberType;
				AdhesiveType = sam_product.AdhesiveType;
				SeamSealer = sam_product.SeamSealer;
				Quality = sam_product.Quality;
				Warranty = sam_product.Warranty;
				StyleNum = sam_product.StyleNum;
				Units = sam_product.Units;
				SerialNo = sam_product.SerialNo;
				FOBPoint = sam_product.FOBPoint;
				PrivStyleNum = sam_product.PrivStyleNum;
				PrivSerialNo = sam_product.PrivSerialNo;
				InActiveDate = sam_product.InActiveDate;
				Collection = sam_product.Collection;
				RollLength = sam_product.RollLength;
				RollWidth = sam_product.RollWidth;
				Backing = sam_product.Backing;
				PileHeight = sam_product.PileHeight;
				Weight = sam_product.Weight;
				ToxicityNum = sam_product.ToxicityNum;
				ItemLength = sam_product.ItemLength;
				ItemWidth = sam_product.ItemWidth;
				FHANum = sam_product.FHANum;
				MSRP = sam_product.MSRP;
				UserField = sam_product.UserField;
				SenderID = sam_product.SenderID;
				AcctNum = sam_product.AcctNum;
				ECProductID = sam_product.ECProductID;
				BuyConversion = sam_product.BuyConversion;
				SellConversion = sam_product.SellConversion;
				Price1 = sam_product.Price1;
				Price2 = sam_product.Price2;
				Price3 = sam_product.Price3;
				Price4 = sam_product.Price4;
				Price5 = sam_product.Price5;
				Price6 = sam_product.Price6;
				Price7 = sam_product.Price7;
				Price8 = sam_product.Price8;
				Price9 = sam_product.Price9;
				Price10 = sam_product.Price10;
				Price11 = sam_product.Price11;
				Price12 = sam_product.Price12;
				FreeText = sam_product.FreeText;
				SKU = sam_product.SKU;
				Store_Code = sam_product.Store_Code;
				PatternLength = sam_product.PatternLength;
				PatternWidth = sam_product.PatternWidth;
				PatternDrop = sam_product.PatternDrop;
				ECSizeID = sam_product.ECSizeID;
				WarrantyMap = sam_product.WarrantyMap;
				Species = sam_product.Species;
				InsertedBy = sam_product.InsertedBy;
				InsertedDateTime = sam_product.InsertedDateTime;
				LastChangedBy = sam_product.LastChangedBy;
				LastChangedDateTime = sam_product.LastChangedDateTime;
			}
		}
		//SeqNum: int
		/// <summary> 
		///Primary Key
		/// </summary>
		[Newtonsoft.Json.JsonProperty] 
		public int SeqNum 
		{ 
			// SeqNum is the key GenerateModel passes to Get and the only field Equals and
			// GetHashCode compare.
			get; 
			set;
		} 
		//PrCode: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string PrCode 
		{ 
			// Nothing here checks the nvarchar lengths in the column comments; a longer string
			// passes through both constructors and GenerateModel unchanged.
			get; 
			set;
		} 
		//Manufacturer: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Manufacturer 
		{ 
			get; 
			set;
		} 
		//Supplier: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Supplier 
		{ 
			get; 
			set;
		} 
		//PrivLabelCo: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string PrivLabelCo 
		{ 
			get; 
			set;
		} 
		//Supplier_Style: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Supplier_Style 
		{ 
			get; 
			set;
		} 
		//Private_Style: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Private_Style 
		{ 
			get; 
			set;
		} 
		//FiberManf: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string FiberManf 
		{ 
			get; 
			set;
		} 
		//RollCost: float
		[Newtonsoft.Json.JsonProperty] 
		public double RollCost 
		{ 
			// Cost, labor, freight and rebate values are plain doubles, matching SQL float, with
			// no nullable form, so a missing value cannot be told apart from zero.
			get; 
			set;
		} 
		//CutCost: float
		[Newtonsoft.Json.JsonProperty] 
		public double CutCost 
		{ 
			get; 
			set;
		} 
		//PadCost: float
		[Newtonsoft.Json.JsonProperty] 
		public double PadCost 
		{ 
			get; 
			set;
		} 
		//ContractLabor: float
		[Newtonsoft.Json.JsonProperty] 
		public double ContractLabor 
		{ 
			get; 
			set;
		} 
		//RetailLabor: float
		[Newtonsoft.Json.JsonProperty] 
		public double RetailLabor 
		{ 
			get; 
			set;
		} 
		//FreightFactor: float
		[Newtonsoft.Json.JsonProperty] 
		public double FreightFactor 
		{ 
			get; 
			set;
		} 
		//SpecialRollCost: float
		[Newtonsoft.Json.JsonProperty] 
		public double SpecialRollCost 
		{ 
			get; 
			set;
		} 
		//SpecialCutCost: float
		[Newtonsoft.Json.JsonProperty] 
		public double SpecialCutCost 
		{ 
			get; 
			set;
		} 
		//PurchaseRebate: float
		[Newtonsoft.Json.JsonProperty] 
		public double PurchaseRebate 
		{ 
			// No arithmetic joins the costs, rebates or FreightFactor in this class; each is
			// stored and copied independently.
			get; 
			set;
		} 
		//AdvertisingRebate: float
		[Newtonsoft.Json.JsonProperty] 
		public double AdvertisingRebate 
		{ 
			get; 
			set;
		} 
		//StyleType: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string StyleType 
		{ 
			get; 
			set;
		} 
		//SampleType: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string SampleType 
		{ 
			get; 
			set;
		} 
		//FiberType: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string FiberType 
		{ 
			get; 
			set;
		} 
		//AdhesiveType: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string AdhesiveType 
		{ 
			get; 
			set;
		} 
		//SeamSealer: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string SeamSealer 
		{ 
			get; 
			set;
		} 
		//Quality: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Quality 
		{ 
			get; 
			set;
		} 
		//Warranty: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Warranty 
		{ 
			get; 
			set;
		} 
		//StyleNum: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string StyleNum 
		{ 
			get; 
			set;
		} 
		//Units: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Units 
		{ 
			get; 
			set;
		} 
		//SerialNo: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string SerialNo 
		{ 
			get; 
			set;
		} 
		//FOBPoint: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string FOBPoint 
		{ 
			get; 
			set;
		} 
		//PrivStyleNum: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string PrivStyleNum 
		{ 
			get; 
			set;
		} 
		//PrivSerialNo: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string PrivSerialNo 
		{ 
			get; 
			set;
		} 
		//InActiveDate: datetime
		[Newtonsoft.Json.JsonProperty] 
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))] 
		public Zenlavo.Model.Types.Date InActiveDate 
		{ 
			// Unlike the audit timestamps, this uses the model's own Date type, and
			// ZenlavoDateConverter decides how it is written to and read from JSON. The
			// constructors and GenerateModel pass it through without conversion.
			get; 
			set;
		} 
		//Collection: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Collection 
		{ 
			get; 
			set;
		} 
		//RollLength: float
		[Newtonsoft.Json.JsonProperty] 
		public double RollLength 
		{ 
			// RollLength and RollWidth are numbers, whereas ItemLength and ItemWidth below are
			// strings, so item sizes travel as text and are never parsed here.
			get; 
			set;
		} 
		//RollWidth: float
		[Newtonsoft.Json.JsonProperty] 
		public double RollWidth 
		{ 
			get; 
			set;
		} 
		//Backing: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Backing 
		{ 
			get; 
			set;
		} 
		//PileHeight: float
		[Newtonsoft.Json.JsonProperty] 
		public double PileHeight 
		{ 
			get; 
			set;
		} 
		//Weight: float
		[Newtonsoft.Json.JsonProperty] 
		public double Weight 
		{ 
			get; 
			set;
		} 
		//ToxicityNum: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ToxicityNum 
		{ 
			get; 
			set;
		} 
		//ItemLength: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ItemLength 
		{ 
			get; 
			set;
		} 
		//ItemWidth: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ItemWidth 
		{ 
			get; 
			set;
		} 
		//FHANum: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string FHANum 
		{ 
			get; 
			set;
		} 
		//MSRP: float
		[Newtonsoft.Json.JsonProperty] 
		public double MSRP 
		{ 
			get; 
			set;
		} 
		//UserField: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string UserField 
		{ 
			get; 
			set;
		} 
		//SenderID: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string SenderID 
		{ 
			get; 
			set;
		} 
		//AcctNum: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string AcctNum 
		{ 
			get; 
			set;
		} 
		//ECProductID: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ECProductID 
		{ 
			// ECProductID and ECSizeID are kept as text, so IDs with leading zeros or letters
			// round-trip without change.
			get; 
			set;
		} 
		//BuyConversion: float
		[Newtonsoft.Json.JsonProperty] 
		public double BuyConversion 
		{ 
			// BuyConversion and SellConversion are stored as given; no unit conversion uses them
			// in this class.
			get; 
			set;
		} 
		//SellConversion: float
		[Newtonsoft.Json.JsonProperty] 
		public double SellConversion 
		{ 
			get; 
			set;
		} 
		//Price1: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price1 
		{ 
			// Price1 through Price12 are twelve separate properties, not an array, so each is
			// defaulted, copied in and copied out by its own line. Changing the count means
			// editing every one of those places.
			get; 
			set;
		} 
		//Price2: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price2 
		{ 
			get; 
			set;
		} 
		//Price3: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price3 
		{ 
			get; 
			set;
		} 
		//Price4: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price4 
		{ 
			get; 
			set;
		} 
		//Price5: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price5 
		{ 
			get; 
			set;
		} 
		//Price6: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price6 
		{ 
			get; 
			set;
		} 
		//Price7: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price7 
		{ 
			get; 
			set;
		} 
		//Price8: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price8 
		{ 
			get; 
			set;
		} 
		//Price9: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price9 
		{ 
			get; 
			set;
		} 
		//Price10: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price10 
		{ 
			get; 
			set;
		} 
		//Price11: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price11 
		{ 
			get; 
			set;
		} 
		//Price12: float
		[Newtonsoft.Json.JsonProperty] 
		public double Price12 
		{ 
			get; 
			set;
		} 
		//FreeText: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string FreeText 
		{ 
			get; 
			set;
		} 
		//SKU: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string SKU 
		{ 
			// SKU, like the other codes, is free text with no format check here.
			get; 
			set;
		} 
		//Store_Code: int
		[Newtonsoft.Json.JsonProperty] 
		public int Store_Code 
		{ 
			// Store_Code and WarrantyMap are the only int fields besides SeqNum, and both default
			// to 0.
			get; 
			set;
		} 
		//PatternLength: float
		[Newtonsoft.Json.JsonProperty] 
		public double PatternLength 
		{ 
			// PatternLength, PatternWidth and PatternDrop are doubles copied unchanged; nothing
			// here ties them to RollLength or RollWidth.
			get; 
			set;
		} 
		//PatternWidth: float
		[Newtonsoft.Json.JsonProperty] 
		public double PatternWidth 
		{ 
			get; 
			set;
		} 
		//PatternDrop: float
		[Newtonsoft.Json.JsonProperty] 
		public double PatternDrop 
		{ 
			get; 
			set;
		} 
		//ECSizeID: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string ECSizeID 
		{ 
			get; 
			set;
		} 
		//WarrantyMap: int
		[Newtonsoft.Json.JsonProperty] 
		public int WarrantyMap 
		{ 
			get; 
			set;
		} 
		//Species: nvarchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string Species 
		{ 
			get; 
			set;
		} 
		//InsertedBy: varchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string InsertedBy 
		{ 
			// The audit fields are plain data here. GenerateModel copies them back onto the entity
			// like any other field, so whatever the JSON carries replaces the stored values.
			get; 
			set;
		} 
		//InsertedDateTime: datetime
		[Newtonsoft.Json.JsonProperty] 
		public DateTime? InsertedDateTime 
		{ 
			// The timestamps are DateTime? with no custom converter, so Newtonsoft's default date
			// handling applies to them, unlike InActiveDate.
			get; 
			set;
		} 
		//LastChangedBy: varchar(64)
		[Newtonsoft.Json.JsonProperty] 
		public string LastChangedBy 
		{ 
			get; 
			set;
		} 
		//LastChangedDateTime: datetime
		[Newtonsoft.Json.JsonProperty] 
		public DateTime? LastChangedDateTime 
		{ 
			get; 
			set;
		} 
		public Zenlavo.Model.Common.Sam_Product GenerateModel()
        {
			
			// Get looks up the stored entity by SeqNum; if it returns null, a new entity is
			// created. Either way the lines below overwrite every mapped field, so the result
			// reflects this object, not a merge. For example, SeqNum 42 with Price1 19.5 yields an
			// entity with SeqNum 42 and Price1 19.5 whether or not Get found one.
			Zenlavo.Model.Common.Sam_Product model = Zenlavo.Model.Common.Sam_Product.Get(SeqNum);
			if (model == null)
			{  
				model = new Zenlavo.Model.Common.Sam_Product();
			}
			// This also gives a newly created entity the SeqNum it was looked up by.
			model.SeqNum  = SeqNum;
			model.PrCode  = PrCode;
			model.Manufacturer  = Manufacturer;
			model.Supplier  = Supplier;
			model.PrivLabelCo  = PrivLabelCo;
			model.Supplier_Style  = Supplier_Style;
			model.Private_Style  = Private_Style;
			model.FiberManf  = FiberManf;
			model.RollCost  = RollCost;
			model.CutCost  = CutCost;
			model.PadCost  = PadCost;
			model.ContractLabor  = ContractLabor;
			model.RetailLabor  = RetailLabor;
			model.FreightFactor  = FreightFactor;
			model.SpecialRollCost  = SpecialRollCost;
			model.SpecialCutCost  = SpecialCutCost;
			model.PurchaseRebate  = PurchaseRebate;
			model.AdvertisingRebate  = AdvertisingRebate;
			model.StyleType  = StyleType;
			model.SampleType  = SampleType;
			model.FiberType  = FiberType;
			model.AdhesiveType  = AdhesiveType;
			model.SeamSealer  = SeamSealer;
			model.Quality  = Quality;
			model.Warranty  = Warranty;
			model.StyleNum  = StyleNum;
			model.Units  = Units;
			model.SerialNo  = SerialNo;
			model.FOBPoint  = FOBPoint;
			model.PrivStyleNum  = PrivStyleNum;
			model.PrivSerialNo  = PrivSerialNo;
			// InActiveDate is assigned as the Date value itself, with no conversion between the
			// JSON and entity forms.
			model.InActiveDate  = InActiveDate;
			model.Collection  = Collection;
			model.RollLength  = RollLength;
			model.RollWidth  = RollWidth;
			model.Backing  = Backing;
			model.PileHeight  = PileHeight;
			model.Weight  = Weight;
			model.ToxicityNum  = ToxicityNum;
			model.ItemLength  = ItemLength;
			model.ItemWidth  = ItemWidth;
			model.FHANum  = FHANum;
			model.MSRP  = MSRP;
			model.UserField  = UserField;
			model.SenderID  = SenderID;
			model.AcctNum  = AcctNum;
			model.ECProductID  = ECProductID;
			model.BuyConversion  = BuyConversion;
			model.SellConversion  = SellConversion;
			model.Price1  = Price1;
			model.Price2  = Price2;
			model.Price3  = Price3;
			model.Price4  = Price4;
			model.Price5  = Price5;
			model.Price6  = Price6;
			model.Price7  = Price7;
			model.Price8  = Price8;
			model.Price9  = Price9;
			model.Price10  = Price10;
			model.Price11  = Price11;
			model.Price12  = Price12;
			model.FreeText  = FreeText;
			model.SKU  = SKU;
			model.Store_Code  = Store_Code;
			model.PatternLength  = PatternLength;
			model.PatternWidth  = PatternWidth;
			model.PatternDrop  = PatternDrop;
			model.ECSizeID  = ECSizeID;
			model.WarrantyMap  = WarrantyMap;
			model.Species  = Species;
			model.InsertedBy  = InsertedBy;
			model.InsertedDateTime  = InsertedDateTime;
			model.LastChangedBy  = LastChangedBy;
			model.LastChangedDateTime  = LastChangedDateTime;
			// Nothing in this method saves the entity.
			return model;
		}
		public override string ToString()
		{
			// Returns the type name only, so logs show no field values or SeqNum.
			return "Sam_ProductJsonModel";
		}
		public override bool Equals(object obj)
		{
			// Equality rests on SeqNum alone. An instance with SeqNum 3 and MSRP 10 equals one
			// with SeqNum 3 and MSRP 99, and any two default-filled instances, both with SeqNum 0,
			// also compare equal.
			return (obj != null
				&& obj is Sam_ProductJsonModel
				&& ((Sam_ProductJsonModel)obj).SeqNum == this.SeqNum
				);
		}
		public override int GetHashCode()
		{
			// Matches Equals by hashing only SeqNum; for an int this hash is the value itself, so
			// SeqNum 3 hashes to 3.
			return this.SeqNum.GetHashCode();
		}
		public static List<Sam_ProductJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Sam_Product> models)
		{
			// Returns an empty list for a null input, never null, and one entry per element in the
			// same order. A null element becomes a default-filled entry with SeqNum 0, so [a,
			// null, b] gives three entries.
			var json_models = new List<Sam_ProductJsonModel>();
			if (models != null)
			{
				// Each element goes through the entity constructor, so the null handling there
				// applies per item.
				foreach (var model in models)
				{
					json_models.Add(new Sam_ProductJsonModel(model));
				}
			}
			return json_models;
		}
	}
}
