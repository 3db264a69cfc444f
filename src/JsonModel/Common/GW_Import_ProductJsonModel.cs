/*
 * Moves GW_Import_Product records between the model layer and JSON through a flat set of
 * JsonProperty fields. The public constructor copies from a model for writing, and Newtonsoft.Json
 * fills an instance through the private constructor when reading. GenerateModel writes the fields
 * back onto a model looked up by SeqNum. Both directions copy the same property list, so a new
 * property must be added to the default constructor, the copying constructor and GenerateModel
 * alike, or it keeps its default on one side. ToJsonModel converts lists, and equality and hashing
 * use SeqNum only.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common {
	[JsonObject]
	public class GW_Import_ProductJsonModel {

		/// <summary>
		/// Newtonsoft.Json creates instances through this constructor and then assigns only the
		/// properties present in the JSON text. Strings start as "", numbers as 0, and InActiveDate
		/// and the two audit timestamps as null. A property left out of the JSON keeps that value,
		/// and GenerateModel later carries it onto the model.
		/// </summary>
		[JsonConstructor]
		private GW_Import_ProductJsonModel() : base() {
			this.SeqNum=0;
			this.PrCode="";
			this.Manufacturer="";
			this.Supplier="";
			this.PrivLabelCo="";
			this.Supplier_Style="";
			this.Private_Style="";
			this.FiberManf="";
			this.RollCost=0;
			this.CutCost=0;
			this.PadCost=0;
			this.ContractLabor=0;
			this.RetailLabor=0;
			this.FreightFactor=0;
			this.SpecialRollCost=0;
			this.SpecialCutCost=0;
			this.PurchaseRebate=0;
			this.AdvertisingRebate=0;
			this.StyleType="";
			this.SampleType="";
			this.FiberType="";
			this.AdhesiveType="";
			this.SeamSealer="";
			this.Quality="";
			this.Warranty="";
			this.StyleNum="";
			this.Units="";
			this.SerialNo="";
			this.FOBPoint="";
			this.PrivStyleNum="";
			this.PrivSerialNo="";
			this.InActiveDate=null;
			this.Collection="";
			this.RollLength=0;
			this.RollWidth=0;
			this.Backing="";
			this.PileHeight=0;
			this.Weight=0;
			this.ToxicityNum="";
			this.ItemLength="";
			this.ItemWidth="";
			this.FHANum="";
			this.MSRP=0;
			this.UserField="";
			this.SenderID="";
			this.AcctNum="";
			this.ECProductID="";
			this.BuyConversion=0;
			this.SellConversion=0;
			this.Price1=0;
			this.Price2=0;
			this.Price3=0;
			this.Price4=0;
			this.Price5=0;
			this.Price6=0;
			this.Price7=0;
			this.Price8=0;
			this.Price9=0;
			this.Price10=0;
			this.Price11=0;
			this.Price12=0;
			this.FreeText="";
			this.SKU="";
			this.Store_Code=0;
			this.PatternLength=0;
			this.PatternWidth=0;
			this.PatternDrop=0;
			this.ECSizeID="";
			this.WarrantyMap=0;
			this.Species="";
			this.InsertedBy="";
			this.InsertedDateTime=null;
			this.LastChangedBy="";
			this.LastChangedDateTime=null;
		}

		/// <summary>
		/// Copies straight from the model with no conversion, so a null string on the model stays
		/// null here, unlike the "" defaults. Passing null skips the copy and leaves an empty
		/// record with SeqNum 0.
		/// </summary>
		public GW_Import_ProductJsonModel( Zenlavo.Model.Common.GW_Import_Product gw_import_product ) : this() {
			if (gw_import_product!=null) {
				this.SeqNum=gw_import_product.SeqNum;
				this.PrCode=gw_import_product.PrCode;
				this.Manufacturer=gw_import_product.Manufacturer;
				this.Supplier=gw_import_product.Supplier;
				this.PrivLabelCo=gw_import_product.PrivLabelCo;
				this.Supplier_Style=gw_import_product.Supplier_Style;
				this.Private_Style=gw_import_product.Private_Style;
				this.FiberManf=gw_import_product.FiberManf;
				this.RollCost=gw_import_product.RollCost;
				this.CutCost=gw_import_product.CutCost;
				this.PadCost=gw_import_product.PadCost;
				this.ContractLabor=gw_import_product.ContractLabor;
				this.RetailLabor=gw_import_product.RetailLabor;
				this.FreightFactor=gw_import_product.FreightFactor;
				this.SpecialRollCost=gw_import_product.SpecialRollCost;
				this.SpecialCutCost=gw_import_product.SpecialCutCost;
				this.PurchaseRebate=gw_import_product.PurchaseRebate;
				this.AdvertisingRebate=gw_import_product.AdvertisingRebate;
				this.StyleType=gw_import_product.StyleType;
				this.SampleType=gw_import_product.SampleType;
				this.FiberType=gw_import_product.FiberType;
				this.AdhesiveType=gw_import_product.AdhesiveType;
				this.SeamSealer=gw_import_product.SeamSealer;
				this.Quality=gw_import_product.Quality;
				this.Warranty=gw_import_product.Warranty;
				this.StyleNum=gw_import_product.StyleNum;
				this.Units=gw_import_product.Units;
				this.SerialNo=gw_import_product.SerialNo;
				this.FOBPoint=gw_import_product.FOBPoint;
				this.PrivStyleNum=gw_import_product.PrivStyleNum;
				this.PrivSerialNo=gw_import_product.PrivSerialNo;
				this.InActiveDate=gw_import_product.InActiveDate;
				this.Collection=gw_import_product.Collection;
				this.RollLength=gw_import_product.RollLength;
				this.RollWidth=gw_import_product.RollWidth;
				this.Backing=gw_import_product.Backing;
				this.PileHeight=gw_import_product.PileHeight;
				this.Weight=gw_import_product.Weight;
				this.ToxicityNum=gw_import_product.ToxicityNum;
				this.ItemLength=gw_import_product.ItemLength;
				this.ItemWidth=gw_import_product.ItemWidth;
				this.FHANum=gw_import_product.FHANum;
				this.MSRP=gw_import_product.MSRP;
				this.UserField=gw_import_product.UserField;
				this.SenderID=gw_import_product.SenderID;
				this.AcctNum=gw_import_product.AcctNum;
				this.ECProductID=gw_import_product.ECProductID;
				this.BuyConversion=gw_import_product.BuyConversion;
				this.SellConversion=gw_import_product.SellConversion;
				this.Price1=gw_import_product.Price1;
				this.Price2=gw_import_product.Price2;
				this.Price3=gw_import_product.Price3;
				this.Price4=gw_import_product.Price4;
				this.Price5=gw_import_product.Price5;
				this.Price6=gw_import_product.Price6;
				this.Price7=gw_import_product.Price7;
				this.Price8=gw_import_product.Price8;
				this.Price9=gw_import_product.Price9;
				this.Price10=gw_import_product.Price10;
				this.Price11=gw_import_product.Price11;
				this.Price12=gw_import_product.Price12;
				this.FreeText=gw_import_product.FreeText;
				this.SKU=gw_import_product.SKU;
				this.Store_Code=gw_import_product.Store_Code;
				this.PatternLength=gw_import_product.PatternLength;
				this.PatternWidth=gw_import_product.PatternWidth;
				this.PatternDrop=gw_import_product.PatternDrop;
				this.ECSizeID=gw_import_product.ECSizeID;
				this.WarrantyMap=gw_import_product.WarrantyMap;
				this.Species=gw_import_product.Species;
				this.InsertedBy=gw_import_product.InsertedBy;
				this.InsertedDateTime=gw_import_product.InsertedDateTime;
				this.LastChangedBy=gw_import_product.LastChangedBy;
				this.LastChangedDateTime=gw_import_product.LastChangedDateTime;
			}
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string PrCode { get; set; }

		[JsonProperty]
		public string Manufacturer { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public string PrivLabelCo { get; set; }

		[JsonProperty]
		public string Supplier_Style { get; set; }

		[JsonProperty]
		public string Private_Style { get; set; }

		[JsonProperty]
		public string FiberManf { get; set; }

		/// <summary>
		/// The cost, labour, freight and rebate figures are doubles and serialize as JSON numbers.
		/// They are copied unchanged in both directions, with no rounding or unit conversion here.
		/// </summary>
		[JsonProperty]
		public double RollCost { get; set; }

		[JsonProperty]
		public double CutCost { get; set; }

		[JsonProperty]
		public double PadCost { get; set; }

		[JsonProperty]
		public double ContractLabor { get; set; }

		[JsonProperty]
		public double RetailLabor { get; set; }

		[JsonProperty]
		public double FreightFactor { get; set; }

		[JsonProperty]
		public double SpecialRollCost { get; set; }

		[JsonProperty]
		public double SpecialCutCost { get; set; }

		[JsonProperty]
		public double PurchaseRebate { get; set; }

		[JsonProperty]
		public double AdvertisingRebate { get; set; }

		[JsonProperty]
		public string StyleType { get; set; }

		[JsonProperty]
		public string SampleType { get; set; }

		[JsonProperty]
		public string FiberType { get; set; }

		[JsonProperty]
		public string AdhesiveType { get; set; }

		[JsonProperty]
		public string SeamSealer { get; set; }

		[JsonProperty]
		public string Quality { get; set; }

		[JsonProperty]
		public string Warranty { get; set; }

		[JsonProperty]
		public string StyleNum { get; set; }

		[JsonProperty]
		public string Units { get; set; }

		[JsonProperty]
		public string SerialNo { get; set; }

		[JsonProperty]
		public string FOBPoint { get; set; }

		[JsonProperty]
		public string PrivStyleNum { get; set; }

		[JsonProperty]
		public string PrivSerialNo { get; set; }

		/// <summary>
		/// Date needs ZenlavoDateConverter to be read and written; a null InActiveDate is the
		/// default.
		/// </summary>
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date InActiveDate { get; set; }

		[JsonProperty]
		public string Collection { get; set; }

		/// <summary>
		/// RollLength and RollWidth are doubles, while ItemLength and ItemWidth further down are
		/// strings, so the JSON carries the first pair as numbers and the second as text.
		/// </summary>
		[JsonProperty]
		public double RollLength { get; set; }

		[JsonProperty]
		public double RollWidth { get; set; }

		[JsonProperty]
		public string Backing { get; set; }

		[JsonProperty]
		public double PileHeight { get; set; }

		[JsonProperty]
		public double Weight { get; set; }

		[JsonProperty]
		public string ToxicityNum { get; set; }

		[JsonProperty]
		public string ItemLength { get; set; }

		[JsonProperty]
		public string ItemWidth { get; set; }

		[JsonProperty]
		public string FHANum { get; set; }

		[JsonProperty]
		public double MSRP { get; set; }

		[JsonProperty]
		public string UserField { get; set; }

		[JsonProperty]
		public string SenderID { get; set; }

		[JsonProperty]
		public string AcctNum { get; set; }

		[JsonProperty]
		public string ECProductID { get; set; }

		[JsonProperty]
		public double BuyConversion { get; set; }

		[JsonProperty]
		public double SellConversion { get; set; }

		/// <summary>
		/// Price1 to Price12 are twelve separate properties, not an array. Each appears as its own
		/// JSON key and needs its own copy line in both constructors and in GenerateModel.
		/// </summary>
		[JsonProperty]
		public double Price1 { get; set; }

		[JsonProperty]
		public double Price2 { get; set; }

		[JsonProperty]
		public double Price3 { get; set; }

		[JsonProperty]
		public double Price4 { get; set; }

		[JsonProperty]
		public double Price5 { get; set; }

		[JsonProperty]
		public double Price6 { get; set; }

		[JsonProperty]
		public double Price7 { get; set; }

		[JsonProperty]
		public double Price8 { get; set; }

		[JsonProperty]
		public double Price9 { get; set; }

		[JsonProperty]
		public double Price10 { get; set; }

		[JsonProperty]
		public double Price11 { get; set; }

		[JsonProperty]
		public double Price12 { get; set; }

		[JsonProperty]
		public string FreeText { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public int Store_Code { get; set; }

		[JsonProperty]
		public double PatternLength { get; set; }

		[JsonProperty]
		public double PatternWidth { get; set; }

		[JsonProperty]
		public double PatternDrop { get; set; }

		[JsonProperty]
		public string ECSizeID { get; set; }

		[JsonProperty]
		public int WarrantyMap { get; set; }

		[JsonProperty]
		public string Species { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// Unlike the Date fields, the DateTime? audit stamps have no converter attribute, so
		/// Newtonsoft.Json's own date handling reads and writes them.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		/// <summary>
		/// Looks up the stored record by SeqNum and falls back to a new GW_Import_Product when Get
		/// returns null. It then overwrites that record from this object and returns it to the
		/// caller.
		/// </summary>
		public Zenlavo.Model.Common.GW_Import_Product GenerateModel() {
			Zenlavo.Model.Common.GW_Import_Product model = Zenlavo.Model.Common.GW_Import_Product.Get( this.SeqNum );

			if (model==null) {
				model=new Zenlavo.Model.Common.GW_Import_Product();
			}

			// Overwrites rather than merges. If the JSON read was {"SeqNum":12,"MSRP":40}, the
			// record found for 12 gets MSRP 40 and also PrCode "", RollCost 0 and InActiveDate
			// null from the defaults, so partial JSON clears the fields it omits. SeqNum is
			// assigned too, so a record created when Get found nothing takes this object's key.
			model.SeqNum=this.SeqNum;
			model.PrCode=this.PrCode;
			model.Manufacturer=this.Manufacturer;
			model.Supplier=this.Supplier;
			model.PrivLabelCo=this.PrivLabelCo;
			model.Supplier_Style=this.Supplier_Style;
			model.Private_Style=this.Private_Style;
			model.FiberManf=this.FiberManf;
			model.RollCost=this.RollCost;
			model.CutCost=this.CutCost;
			model.PadCost=this.PadCost;
			model.ContractLabor=this.ContractLabor;
			model.RetailLabor=this.RetailLabor;
			model.FreightFactor=this.FreightFactor;
			model.SpecialRollCost=this.SpecialRollCost;
			model.SpecialCutCost=this.SpecialCutCost;
			model.PurchaseRebate=this.PurchaseRebate;
			model.AdvertisingRebate=this.AdvertisingRebate;
			model.StyleType=this.StyleType;
			model.SampleType=this.SampleType;
			model.FiberType=this.FiberType;
			model.AdhesiveType=this.AdhesiveType;
			model.SeamSealer=this.SeamSealer;
			model.Quality=this.Quality;
			model.Warranty=this.Warranty;
			model.StyleNum=this.StyleNum;
			model.Units=this.Units;
			model.SerialNo=this.SerialNo;
			model.FOBPoint=this.FOBPoint;
			model.PrivStyleNum=this.PrivStyleNum;
			model.PrivSerialNo=this.PrivSerialNo;
			model.InActiveDate=this.InActiveDate;
			model.Collection=this.Collection;
			model.RollLength=this.RollLength;
			model.RollWidth=this.RollWidth;
			model.Backing=this.Backing;
			model.PileHeight=this.PileHeight;
			model.Weight=this.Weight;
			model.ToxicityNum=this.ToxicityNum;
			model.ItemLength=this.ItemLength;
			model.ItemWidth=this.ItemWidth;
			model.FHANum=this.FHANum;
			model.MSRP=this.MSRP;
			model.UserField=this.UserField;
			model.SenderID=this.SenderID;
			model.AcctNum=this.AcctNum;
			model.ECProductID=this.ECProductID;
			model.BuyConversion=this.BuyConversion;
			model.SellConversion=this.SellConversion;
			model.Price1=this.Price1;
			model.Price2=this.Price2;
			model.Price3=this.Price3;
			model.Price4=this.Price4;
			model.Price5=this.Price5;
			model.Price6=this.Price6;
			model.Price7=this.Price7;
			model.Price8=this.Price8;
			model.Price9=this.Price9;
			model.Price10=this.Price10;
			model.Price11=this.Price11;
			model.Price12=this.Price12;
			model.FreeText=this.FreeText;
			model.SKU=this.SKU;
			model.Store_Code=this.Store_Code;
			model.PatternLength=this.PatternLength;
			model.PatternWidth=this.PatternWidth;
			model.PatternDrop=this.PatternDrop;
			model.ECSizeID=this.ECSizeID;
			model.WarrantyMap=this.WarrantyMap;
			model.Species=this.Species;
			model.InsertedBy=this.InsertedBy;
			model.InsertedDateTime=this.InsertedDateTime;
			model.LastChangedBy=this.LastChangedBy;
			model.LastChangedDateTime=this.LastChangedDateTime;
			return model;
		}

		/// <summary>
		/// Returns the type name only, so logs or debugger views show no field values and cannot
		/// tell instances apart.
		/// </summary>
		public override string ToString() {
			return "GW_Import_ProductJsonModel";
		}

		/// <summary>
		/// Equal whenever SeqNum matches: two products with SeqNum 12 but different PrCode or
		/// prices count as the same, for example in List.Contains or a HashSet.
		/// </summary>
		public override bool Equals(object obj) {
			return obj!=null&&obj is GW_Import_ProductJsonModel&&((GW_Import_ProductJsonModel)obj).SeqNum==this.SeqNum;
		}

		/// <summary>
		/// Hashes the same SeqNum that Equals compares, keeping the two consistent for dictionaries
		/// and sets.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Builds a new list every call: null input yields an empty list rather than null, each
		/// entry is wrapped in order, and a null entry becomes an instance holding only defaults.
		/// </summary>
		public static List<GW_Import_ProductJsonModel> ToJsonModel( List<Zenlavo.Model.Common.GW_Import_Product> models ) {
			List<GW_Import_ProductJsonModel> list = new List<GW_Import_ProductJsonModel>();
			if (models!=null) {
				foreach (Zenlavo.Model.Common.GW_Import_Product model in models) {
					list.Add( new GW_Import_ProductJsonModel( model ) );
				}
			}
			return list;
		}
	}
}
