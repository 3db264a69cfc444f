/*
 * Carries one inventory item record between the ItemInventory model and JSON through
 * Newtonsoft.Json. The copying constructor and GenerateModel move every property across in
 * opposite directions. Unlike the item history model, the property names match the model's member
 * names and no helper conversion is involved. The private constructor defines the defaults that
 * deserialization and a null source both start from. SystemRefNum is the identity used for lookup,
 * equality and hashing, and ToJsonModel maps whole lists. A property added to the class must be
 * set in the private constructor, the copying constructor and GenerateModel, or it will not travel
 * both ways.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ItemInventoryJsonModel
	{
		/// <summary>
		/// Json.NET runs this constructor before filling in only the keys present in the JSON. A
		/// missing string key therefore stays "", a missing number stays 0, a missing flag stays
		/// false and a missing date stays null. An explicit null in the JSON still overwrites the
		/// empty string, because Json.NET includes nulls by default.
		/// </summary>
		[JsonConstructor]
		private ItemInventoryJsonModel()
		{
			SystemRefNum = 0;
			Item_Num = "";
			Pr_Code = "";
			Manf = "";
			Units = "";
			Style = "";
			Color = "";
			Qty_Used = 0;
			Qty_Rcvd = 0;
			Qty_Resv = 0;
			Qty_Avail = 0;
			Unit_Price = 0;
			Inv_Date = null;
			Supplier = "";
			Date_Rcvd = null;
			Freight = 0;
			Net_Cost = 0;
			Grs_Cost = 0;
			Inv_Num = "";
			Comments = "";
			SeqNum = 0;
			LadingNum = "";
			SerialNo = "";
			RunLot = "";
			Location = "";
			PrivLabelCo = "";
			PONumber = "";
			SoftReserve = false;
			Load = 0;
			Sidemark = "";
			ItemLength = "";
			ItemWidth = "";
			Store = 0;
			Stock = false;
			ERRM = false;
			ColorNum = "";
			PriceListSeqNum = 0;
			ColorSeqNum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			Source = "";
			AP_Voided = false;
			UserReal1 = 0;
			BuyQty = 0;
			BuyQtyUnit = "";
			BatchNum = 0;
			Trans_Date = null;
			UseExtendedHistory = false;
			Collection = "";
			PriceCode = "";
			Construction = "";
			CountryofOrigin = 0;
			FiberType = 0;
			PrivCollection = "";
			InitalValue = 0;
			Instate = false;
			UseTotalValueEntered = false;
			ReceivedBy = "";
			Received_Cost = 0;
		}

		/// <summary>
		/// A null iteminventory is accepted and leaves every default in place. Otherwise each
		/// property is assigned directly from the member of the same name.
		/// </summary>
		public ItemInventoryJsonModel(ItemInventory iteminventory)
			: this()
		{
			if (iteminventory != null)
			{
				this.SystemRefNum = iteminventory.SystemRefNum;
				this.Item_Num = iteminventory.Item_Num;
				this.Pr_Code = iteminventory.Pr_Code;
				this.Manf = iteminventory.Manf;
				this.Units = iteminventory.Units;
				this.Style = iteminventory.Style;
				this.Color = iteminventory.Color;
				this.Qty_Used = iteminventory.Qty_Used;
				this.Qty_Rcvd = iteminventory.Qty_Rcvd;
				this.Qty_Resv = iteminventory.Qty_Resv;
				this.Qty_Avail = iteminventory.Qty_Avail;
				this.Unit_Price = iteminventory.Unit_Price;
				this.Inv_Date = iteminventory.Inv_Date;
				this.Supplier = iteminventory.Supplier;
				this.Date_Rcvd = iteminventory.Date_Rcvd;
				this.Freight = iteminventory.Freight;
				this.Net_Cost = iteminventory.Net_Cost;
				this.Grs_Cost = iteminventory.Grs_Cost;
				this.Inv_Num = iteminventory.Inv_Num;
				this.Comments = iteminventory.Comments;
				this.SeqNum = iteminventory.SeqNum;
				this.LadingNum = iteminventory.LadingNum;
				this.SerialNo = iteminventory.SerialNo;
				this.RunLot = iteminventory.RunLot;
				this.Location = iteminventory.Location;
				this.PrivLabelCo = iteminventory.PrivLabelCo;
				this.PONumber = iteminventory.PONumber;
				this.SoftReserve = iteminventory.SoftReserve;
				this.Load = iteminventory.Load;
				this.Sidemark = iteminventory.Sidemark;
				this.ItemLength = iteminventory.ItemLength;
				this.ItemWidth = iteminventory.ItemWidth;
				this.Store = iteminventory.Store;
				this.Stock = iteminventory.Stock;
				this.ERRM = iteminventory.ERRM;
				this.ColorNum = iteminventory.ColorNum;
				this.PriceListSeqNum = iteminventory.PriceListSeqNum;
				this.ColorSeqNum = iteminventory.ColorSeqNum;
				this.InsertedBy = iteminventory.InsertedBy;
				this.InsertedDateTime = iteminventory.InsertedDateTime;
				this.LastChangedBy = iteminventory.LastChangedBy;
				this.LastChangedDateTime = iteminventory.LastChangedDateTime;
				this.Source = iteminventory.Source;
				this.AP_Voided = iteminventory.AP_Voided;
				this.UserReal1 = iteminventory.UserReal1;
				this.BuyQty = iteminventory.BuyQty;
				this.BuyQtyUnit = iteminventory.BuyQtyUnit;
				this.BatchNum = iteminventory.BatchNum;
				this.Trans_Date = iteminventory.Trans_Date;
				this.UseExtendedHistory = iteminventory.UseExtendedHistory;
				this.Collection = iteminventory.Collection;
				this.PriceCode = iteminventory.PriceCode;
				this.Construction = iteminventory.Construction;
				this.CountryofOrigin = iteminventory.CountryofOrigin;
				this.FiberType = iteminventory.FiberType;
				this.PrivCollection = iteminventory.PrivCollection;
				this.InitalValue = iteminventory.InitalValue;
				this.Instate = iteminventory.Instate;
				this.UseTotalValueEntered = iteminventory.UseTotalValueEntered;
				this.ReceivedBy = iteminventory.ReceivedBy;
				this.Received_Cost = iteminventory.Received_Cost;
			}
		}

		/// <summary>
		/// SystemRefNum is the key for the ItemInventory.Get lookup in GenerateModel and for Equals
		/// and GetHashCode. SeqNum, further down, is copied like any ordinary field and plays no
		/// part in identity.
		/// </summary>
		[JsonProperty]
		public int SystemRefNum { get; set; }

		[JsonProperty]
		public string Item_Num { get; set; }

		[JsonProperty]
		public string Pr_Code { get; set; }

		[JsonProperty]
		public string Manf { get; set; }

		[JsonProperty]
		public string Units { get; set; }

		[JsonProperty]
		public string Style { get; set; }

		[JsonProperty]
		public string Color { get; set; }

		[JsonProperty]
		public double Qty_Used { get; set; }

		[JsonProperty]
		public double Qty_Rcvd { get; set; }

		[JsonProperty]
		public double Qty_Resv { get; set; }

		[JsonProperty]
		public double Qty_Avail { get; set; }

		[JsonProperty]
		public double Unit_Price { get; set; }

		/// <summary>
		/// Inv_Date and Date_Rcvd use the Date type and go through ZenlavoDateConverter for both
		/// reading and writing.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Inv_Date { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date_Rcvd { get; set; }

		[JsonProperty]
		public double Freight { get; set; }

		[JsonProperty]
		public double Net_Cost { get; set; }

		[JsonProperty]
		public double Grs_Cost { get; set; }

		[JsonProperty]
		public string Inv_Num { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string LadingNum { get; set; }

		[JsonProperty]
		public string SerialNo { get; set; }

		[JsonProperty]
		public string RunLot { get; set; }

		[JsonProperty]
		public string Location { get; set; }

		[JsonProperty]
		public string PrivLabelCo { get; set; }

		[JsonProperty]
		public string PONumber { get; set; }

		/// <summary>
		/// This flag and the other bools default to false. A JSON body that omits SoftReserve
		/// therefore writes false into the model when GenerateModel runs.
		/// </summary>
		[JsonProperty]
		public bool SoftReserve { get; set; }

		[JsonProperty]
		public double Load { get; set; }

		[JsonProperty]
		public string Sidemark { get; set; }

		/// <summary>
		/// Length and width are held as text, unlike the double quantity and cost fields, so this
		/// class carries them unchanged and does no numeric parsing.
		/// </summary>
		[JsonProperty]
		public string ItemLength { get; set; }

		[JsonProperty]
		public string ItemWidth { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public bool Stock { get; set; }

		[JsonProperty]
		public bool ERRM { get; set; }

		[JsonProperty]
		public string ColorNum { get; set; }

		[JsonProperty]
		public int PriceListSeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public bool AP_Voided { get; set; }

		[JsonProperty]
		public double UserReal1 { get; set; }

		[JsonProperty]
		public double BuyQty { get; set; }

		[JsonProperty]
		public string BuyQtyUnit { get; set; }

		[JsonProperty]
		public int BatchNum { get; set; }

		/// <summary>
		/// Unlike Inv_Date and Date_Rcvd, Trans_Date is a DateTime? with no ZenlavoDateConverter.
		/// It serializes in Json.NET's default date format, and as null when unset.
		/// </summary>
		[JsonProperty]
		public DateTime? Trans_Date { get; set; }

		[JsonProperty]
		public bool UseExtendedHistory { get; set; }

		[JsonProperty]
		public string Collection { get; set; }

		[JsonProperty]
		public string PriceCode { get; set; }

		[JsonProperty]
		public string Construction { get; set; }

		[JsonProperty]
		public int CountryofOrigin { get; set; }

		[JsonProperty]
		public int FiberType { get; set; }

		[JsonProperty]
		public string PrivCollection { get; set; }

		[JsonProperty]
		public double InitalValue { get; set; }

		[JsonProperty]
		public bool Instate { get; set; }

		[JsonProperty]
		public bool UseTotalValueEntered { get; set; }

		[JsonProperty]
		public string ReceivedBy { get; set; }

		[JsonProperty]
		public double Received_Cost { get; set; }

		/// <summary>
		/// Loads the existing record through ItemInventory.Get using the incoming SystemRefNum, or
		/// creates a new ItemInventory when the lookup returns null. It then overwrites every
		/// field, including InsertedBy and InsertedDateTime. Values the JSON left out arrive as the
		/// defaults; for example, an omitted Qty_Avail sets the model's Qty_Avail to 0.
		/// </summary>
		public ItemInventory GenerateModel()
		{
			ItemInventory model = ItemInventory.Get(this.SystemRefNum);
			if (model == null)
				model = new ItemInventory();
			model.SystemRefNum = this.SystemRefNum;
			model.Item_Num = this.Item_Num;
			model.Pr_Code = this.Pr_Code;
			model.Manf = this.Manf;
			model.Units = this.Units;
			model.Style = this.Style;
			model.Color = this.Color;
			model.Qty_Used = this.Qty_Used;
			model.Qty_Rcvd = this.Qty_Rcvd;
			model.Qty_Resv = this.Qty_Resv;
			model.Qty_Avail = this.Qty_Avail;
			model.Unit_Price = this.Unit_Price;
			model.Inv_Date = this.Inv_Date;
			model.Supplier = this.Supplier;
			model.Date_Rcvd = this.Date_Rcvd;
			model.Freight = this.Freight;
			model.Net_Cost = this.Net_Cost;
			model.Grs_Cost = this.Grs_Cost;
			model.Inv_Num = this.Inv_Num;
			model.Comments = this.Comments;
			model.SeqNum = this.SeqNum;
			model.LadingNum = this.LadingNum;
			model.SerialNo = this.SerialNo;
			model.RunLot = this.RunLot;
			model.Location = this.Location;
			model.PrivLabelCo = this.PrivLabelCo;
			model.PONumber = this.PONumber;
			model.SoftReserve = this.SoftReserve;
			model.Load = this.Load;
			model.Sidemark = this.Sidemark;
			model.ItemLength = this.ItemLength;
			model.ItemWidth = this.ItemWidth;
			model.Store = this.Store;
			model.Stock = this.Stock;
			model.ERRM = this.ERRM;
			model.ColorNum = this.ColorNum;
			model.PriceListSeqNum = this.PriceListSeqNum;
			model.ColorSeqNum = this.ColorSeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model.Source = this.Source;
			model.AP_Voided = this.AP_Voided;
			model.UserReal1 = this.UserReal1;
			model.BuyQty = this.BuyQty;
			model.BuyQtyUnit = this.BuyQtyUnit;
			model.BatchNum = this.BatchNum;
			model.Trans_Date = this.Trans_Date;
			model.UseExtendedHistory = this.UseExtendedHistory;
			model.Collection = this.Collection;
			model.PriceCode = this.PriceCode;
			model.Construction = this.Construction;
			model.CountryofOrigin = this.CountryofOrigin;
			model.FiberType = this.FiberType;
			model.PrivCollection = this.PrivCollection;
			model.InitalValue = this.InitalValue;
			model.Instate = this.Instate;
			model.UseTotalValueEntered = this.UseTotalValueEntered;
			model.ReceivedBy = this.ReceivedBy;
			model.Received_Cost = this.Received_Cost;
			return model;
		}

		/// <summary>
		/// Returns a fixed type name and includes none of the record's values.
		/// </summary>
		public override string ToString()
		{
			return "ItemInventoryJsonModel";
		}

		/// <summary>
		/// Equality rests on SystemRefNum alone, so two instances with SystemRefNum 7 are equal
		/// even if every other field differs. GetHashCode uses the same number, which keeps the two
		/// consistent in hash-based collections.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is ItemInventoryJsonModel && ((ItemInventoryJsonModel)obj).SystemRefNum == this.SystemRefNum);
		}

		public override int GetHashCode()
		{
			return this.SystemRefNum.GetHashCode();
		}

		/// <summary>
		/// A null input gives an empty list, never null. Each element, including a null one,
		/// becomes a new ItemInventoryJsonModel; a null element produces an entry holding only
		/// defaults.
		/// </summary>
		public static List<ItemInventoryJsonModel> ToJsonModel(List<ItemInventory> models)
		{
			List<ItemInventoryJsonModel> jsonModels = new List<ItemInventoryJsonModel>();
			if (models != null)
			{
				foreach (ItemInventory m in models)
				{
					jsonModels.Add(new ItemInventoryJsonModel(m));
				}
			}
			return jsonModels;
		}
	}
}
