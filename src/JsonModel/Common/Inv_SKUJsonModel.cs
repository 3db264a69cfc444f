/*
 * Carries one Inv_SKU record across the JSON boundary under this class's own property names,
 * several of which differ from the domain names, so the JSON keys follow the names here. The
 * constructor and ToJsonModel convert from domain to JSON. GenerateModel converts back onto the
 * record that Inv_SKU.Get returns for FileSeqNum, or onto a new one. Two numeric flags become
 * booleans on the way out and 0 or 1 on the way back. FileSeqNum alone decides equality and
 * hashing.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class Inv_SKUJsonModel
	{
		/// <summary>
		/// Json.NET uses this private constructor when deserializing and then sets only the
		/// properties found in the JSON, so absent strings stay "", absent numbers 0, absent flags
		/// false and absent dates null. The public constructor chains here for the same starting
		/// values.
		/// </summary>
		[JsonConstructor]
		private Inv_SKUJsonModel()
		{
			ItemNumber = "";
            SeqNum = 0;
            ColorSeqNum = 0;
            SKU = "";
            UPC = "";
            PricelistSeqNum = 0;
            FileSeqNum = 0;
            SenderID = "";
            IdQualifier = "";
            RequiredShipDate = null;
            Builder = "";
            Subdivision = "";
            Block = "";
            Lot = "";
            DyeLot = "";
            RollMin = 0;
            RollMax = 0;
            MaxPieces = 0;
            FOBPoint = "";
            ManufacturerSKU = "";
            RollFootToggle = false;
            SameDyeLotRequired = false;
            RollQuantity = false;
            ReserveNumber = "";
            ExtraSpace = "";
            PromoBuy = "";
            RollLimitCodes = "";
            Rush = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
		
		public Inv_SKUJsonModel(Inv_SKU inv_sku) : this()
		{
			// A null source leaves every default in place, including FileSeqNum 0.
			if (inv_sku != null)
			{
				// Renamed pairs here are Item_Num to ItemNumber, Seq_Num to SeqNum, File_SeqNum to
				// FileSeqNum, ReqShipDate to RequiredShipDate, Manf_SKU to ManufacturerSKU and
				// Reserve_Num to ReserveNumber; GenerateModel reverses each pairing, so renaming
				// one side means editing both methods.
				this.ItemNumber = inv_sku.Item_Num;
				this.SeqNum = inv_sku.Seq_Num;
				this.ColorSeqNum = inv_sku.ColorSeqNum;
				this.SKU = inv_sku.SKU;
				this.UPC = inv_sku.UPC;
				this.PricelistSeqNum = inv_sku.PricelistSeqNum;
				this.FileSeqNum = inv_sku.File_SeqNum;
				this.SenderID = inv_sku.SenderID;
				this.IdQualifier = inv_sku.IdQualifier;
				this.RequiredShipDate = inv_sku.ReqShipDate;
				this.Builder = inv_sku.Builder;
				this.Subdivision = inv_sku.Subdivision;
				this.Block = inv_sku.Block;
				this.Lot = inv_sku.Lot;
				this.DyeLot = inv_sku.DyeLot;
				this.RollMin = inv_sku.RollMin;
				this.RollMax = inv_sku.RollMax;
				this.MaxPieces = inv_sku.MaxPieces;
				this.FOBPoint = inv_sku.FOBPoint;
				this.ManufacturerSKU = inv_sku.Manf_SKU;
				// Any nonzero value counts as true: a stored 2 serializes as true and
				// GenerateModel writes it back as 1, so only 0 and 1 come through a round trip
				// unchanged.
				this.RollFootToggle = inv_sku.Roll_Foot_Toggle != 0;
				this.SameDyeLotRequired = inv_sku.SameDLReq;
				// Same nonzero-means-true rule as RollFootToggle.
				this.RollQuantity = inv_sku.RollQty != 0;
				this.ReserveNumber = inv_sku.Reserve_Num;
				this.ExtraSpace = inv_sku.ExtraSpace;
				this.PromoBuy = inv_sku.PromoBuy;
				this.RollLimitCodes = inv_sku.RollLimitCodes;
				this.Rush = inv_sku.Rush;
				this.InsertedBy = inv_sku.InsertedBy;
				this.InsertedDateTime = inv_sku.InsertedDateTime;
				this.LastChangedBy = inv_sku.LastChangedBy;
				this.LastChangedDateTime = inv_sku.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public string ItemNumber { get; set; }
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int ColorSeqNum { get; set; }
		
		[JsonProperty]
		public string SKU { get; set; }
		
		[JsonProperty]
		public string UPC { get; set; }
		
		[JsonProperty]
		public int PricelistSeqNum { get; set; }
		
		[JsonProperty]
		public int FileSeqNum { get; set; }
		
		[JsonProperty]
		public string SenderID { get; set; }
		
		[JsonProperty]
		public string IdQualifier { get; set; }
		
		/// <summary>
		/// Serialized through ZenlavoDateConverter because Date is a custom type.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date RequiredShipDate { get; set; }
		
		[JsonProperty]
		public string Builder { get; set; }
		
		[JsonProperty]
		public string Subdivision { get; set; }
		
		[JsonProperty]
		public string Block { get; set; }
		
		[JsonProperty]
		public string Lot { get; set; }
		
		[JsonProperty]
		public string DyeLot { get; set; }
		
		[JsonProperty]
		public double RollMin { get; set; }
		
		[JsonProperty]
		public double RollMax { get; set; }
		
		[JsonProperty]
		public double MaxPieces { get; set; }
		
		[JsonProperty]
		public string FOBPoint { get; set; }
		
		[JsonProperty]
		public string ManufacturerSKU { get; set; }
		
		/// <summary>
		/// A boolean in JSON but a numeric flag on Inv_SKU; the constructor and GenerateModel do
		/// the conversion in each direction.
		/// </summary>
		[JsonProperty]
		public bool RollFootToggle { get; set; }
		
		[JsonProperty]
		public bool SameDyeLotRequired { get; set; }
		
		[JsonProperty]
		public bool RollQuantity { get; set; }
		
		[JsonProperty]
		public string ReserveNumber { get; set; }
		
		[JsonProperty]
		public string ExtraSpace { get; set; }
		
		[JsonProperty]
		public string PromoBuy { get; set; }
		
		[JsonProperty]
		public string RollLimitCodes { get; set; }
		
		[JsonProperty]
		public string Rush { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Starts from Inv_SKU.Get(FileSeqNum), or a new Inv_SKU when that returns null, and
		/// overwrites every mapped field. Values held here, including defaults from a partial
		/// payload, therefore replace the fetched record's values.
		/// </summary>
		public Inv_SKU GenerateModel()
		{
			Inv_SKU inv_sku = Inv_SKU.Get(FileSeqNum);
			if (inv_sku == null)
			{
				inv_sku = new Inv_SKU();
			}
			inv_sku.Item_Num = this.ItemNumber;
			inv_sku.Seq_Num = this.SeqNum;
			inv_sku.ColorSeqNum = this.ColorSeqNum;
			inv_sku.SKU = this.SKU;
			inv_sku.UPC = this.UPC;
			inv_sku.PricelistSeqNum = this.PricelistSeqNum;
			inv_sku.File_SeqNum = this.FileSeqNum;
			inv_sku.SenderID = this.SenderID;
			inv_sku.IdQualifier = this.IdQualifier;
			inv_sku.ReqShipDate = this.RequiredShipDate;
			inv_sku.Builder = this.Builder;
			inv_sku.Subdivision = this.Subdivision;
			inv_sku.Block = this.Block;
			inv_sku.Lot = this.Lot;
			inv_sku.DyeLot = this.DyeLot;
			inv_sku.RollMin = this.RollMin;
			inv_sku.RollMax = this.RollMax;
			inv_sku.MaxPieces = this.MaxPieces;
			inv_sku.FOBPoint = this.FOBPoint;
			inv_sku.Manf_SKU = this.ManufacturerSKU;
			// Turns the boolean back into the numeric flag, true as 1 and false as 0; RollQty
			// below uses the same rule.
			inv_sku.Roll_Foot_Toggle = (byte)(this.RollFootToggle ? 1 : 0);
			inv_sku.SameDLReq = this.SameDyeLotRequired;
			inv_sku.RollQty = (byte)(this.RollQuantity ? 1 : 0);
			inv_sku.Reserve_Num = this.ReserveNumber;
			inv_sku.ExtraSpace = this.ExtraSpace;
			inv_sku.PromoBuy = this.PromoBuy;
			inv_sku.RollLimitCodes = this.RollLimitCodes;
			inv_sku.Rush = this.Rush;
			inv_sku.InsertedBy = this.InsertedBy;
			inv_sku.InsertedDateTime = this.InsertedDateTime;
			inv_sku.LastChangedBy = this.LastChangedBy;
			inv_sku.LastChangedDateTime = this.LastChangedDateTime;
			return inv_sku;
		}

		public override string ToString()
		{
			return "Inv_SKUJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Only FileSeqNum is compared, so two models for the same SKU record are equal even
			// when their other fields differ.
			return obj != null && obj is Inv_SKUJsonModel && ((Inv_SKUJsonModel) obj).FileSeqNum == this.FileSeqNum;
		}

		public override int GetHashCode()
		{
			// Uses the same single key as Equals, keeping hashing consistent with equality.
			return FileSeqNum.GetHashCode();
		}

		/// <summary>
		/// Maps each Inv_SKU in order; a null list yields an empty list and a null element yields a
		/// default-valued entry.
		/// </summary>
		public static List<Inv_SKUJsonModel> ToJsonModel(List<Inv_SKU> models) 
		{
			List<Inv_SKUJsonModel> retVal = new List<Inv_SKUJsonModel>();
			if (models != null)
			{
				foreach (Inv_SKU model in models)
				{
					retVal.Add(new Inv_SKUJsonModel(model));
				}
			}
			return retVal;
		}
	}
}
