/*
 * Carries one item history record between the ItemHst model and JSON through Newtonsoft.Json. The
 * public constructor copies an ItemHst into flat properties, renaming fields on the way (Item_Num
 * becomes ItemNumber, Trans_Type becomes a flag). GenerateModel copies them back onto the record
 * found by SysID, or onto a new one. The private constructor gives every property an empty string,
 * zero, null or Unknown, so deserialized JSON and a null source start from the same state. SysID
 * alone decides equality and hashing, and ToJsonModel converts whole lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ItemHstJsonModel
	{
		/// <summary>
		/// Json.NET calls this parameterless constructor when deserializing and then sets only the
		/// keys present in the JSON, so a missing key keeps the default assigned here.
		/// </summary>
		[JsonConstructor]
		private ItemHstJsonModel()
		{
			SysID = 0;
			ItemNumber = "";
			InvoiceNumber = "";
			Supplier = "";
			TransactionDate = null;
			TransactionType = ItemHistoryStatusFlag.Unknown;
			Quantity = 0;
			GrossCost = 0;
			ItemSeqNumber = 0;
			PoNumber = "";
			InvoiceLineNum = 0;
			CustLineSeqNum = 0;
			DeliveryTicketDate = null;
			QuantityAvail = 0;
			CurrentValue = 0;
			Remarks = "";
			BatchNumber = 0;
			AdjustmentID = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			DeliveryDate = null;
		}

		/// <summary>
		/// A null itemhst is accepted: the copy is skipped and the defaults from the private
		/// constructor stay in place.
		/// </summary>
		public ItemHstJsonModel(ItemHst itemhst)
			: this()
		{
			if (itemhst != null)
			{
				this.SysID = itemhst.SysID;
				this.ItemNumber = itemhst.Item_Num;
				this.InvoiceNumber = itemhst.Inv_Number;
				this.Supplier = itemhst.Supplier;
				this.TransactionDate = itemhst.Trans_Date;
				// ItemHistoryStatusHelper turns the stored Trans_Type into the flag, and
				// GenerateModel calls the helper again to turn the flag back, so both directions
				// depend on that helper agreeing with itself.
				this.TransactionType = ItemHistoryStatusHelper.GetItemHistoryStatus(itemhst.Trans_Type);
				this.Quantity = itemhst.Qty;
				this.GrossCost = itemhst.Grs_Cost;
				this.ItemSeqNumber = itemhst.SeqNum;
				this.PoNumber = itemhst.PoNumber;
				this.InvoiceLineNum = itemhst.InvLineNum;
				this.CustLineSeqNum = itemhst.CustLineSeqNum;
				this.DeliveryTicketDate = itemhst.DelTktDate;
				this.QuantityAvail = itemhst.Qty_Avail;
				this.CurrentValue = itemhst.CurrentValue;
				this.Remarks = itemhst.Remarks;
				this.BatchNumber = itemhst.BatchNum;
				this.AdjustmentID = itemhst.AdjustmentID;
				this.InsertedBy = itemhst.InsertedBy;
				this.InsertedDateTime = itemhst.InsertedDateTime;
				this.LastChangedBy = itemhst.LastChangedBy;
				this.LastChangedDateTime = itemhst.LastChangedDateTime;
				this.DeliveryDate = itemhst.Del_Date;
			}
		}

		[JsonProperty]
		public int SysID { get; set; }

		[JsonProperty]
		public string ItemNumber { get; set; }

		[JsonProperty]
		public string InvoiceNumber { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		/// <summary>
		/// Date-typed properties pass through ZenlavoDateConverter, while the DateTime? audit
		/// fields below use Json.NET's own date handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date TransactionDate { get; set; }

		/// <summary>
		/// The converter receives Unknown as its argument, the same value the private constructor
		/// assigns.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ItemHistoryStatusFlag.Unknown)]
		public ItemHistoryStatusFlag TransactionType { get; set; }

		[JsonProperty]
		public double Quantity { get; set; }

		[JsonProperty]
		public double GrossCost { get; set; }

		[JsonProperty]
		public int ItemSeqNumber { get; set; }

		[JsonProperty]
		public string PoNumber { get; set; }

		[JsonProperty]
		public short InvoiceLineNum { get; set; }

		[JsonProperty]
		public int CustLineSeqNum { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DeliveryTicketDate { get; set; }

		[JsonProperty]
		public double QuantityAvail { get; set; }

		[JsonProperty]
		public double CurrentValue { get; set; }

		[JsonProperty]
		public string Remarks { get; set; }

		[JsonProperty]
		public int BatchNumber { get; set; }

		[JsonProperty]
		public int AdjustmentID { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DeliveryDate { get; set; }

		/// <summary>
		/// Starts from whatever ItemHst.Get returns for SysID, or a fresh ItemHst when that is
		/// null, then overwrites every mapped field, audit fields included. Keys missing from the
		/// incoming JSON therefore reach the model as constructor defaults; for example, a body
		/// without Remarks sets Remarks to an empty string.
		/// </summary>
		public ItemHst GenerateModel()
		{
			ItemHst model = ItemHst.Get(this.SysID);
			if (model == null)
				model = new ItemHst();
			model.SysID = this.SysID;
			model.Item_Num = this.ItemNumber;
			model.Inv_Number = this.InvoiceNumber;
			model.Supplier = this.Supplier;
			model.Trans_Date = this.TransactionDate;
			model.Trans_Type = ItemHistoryStatusHelper.GetItemHistoryStatus(this.TransactionType);
			model.Qty = this.Quantity;
			model.Grs_Cost = this.GrossCost;
			model.SeqNum = this.ItemSeqNumber;
			model.PoNumber = this.PoNumber;
			model.InvLineNum = this.InvoiceLineNum;
			model.CustLineSeqNum = this.CustLineSeqNum;
			model.DelTktDate = this.DeliveryTicketDate;
			model.Qty_Avail = this.QuantityAvail;
			model.CurrentValue = this.CurrentValue;
			model.Remarks = this.Remarks;
			model.BatchNum = this.BatchNumber;
			model.AdjustmentID = this.AdjustmentID;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model.Del_Date = this.DeliveryDate;
			return model;
		}

		/// <summary>
		/// Returns the type name only, never field values.
		/// </summary>
		public override string ToString()
		{
			return "ItemHstJsonModel";
		}

		/// <summary>
		/// Only SysID is compared, so instances with different data but the same SysID count as
		/// equal, including two that both still hold the default 0. GetHashCode uses the same key
		/// to stay consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is ItemHstJsonModel && ((ItemHstJsonModel)obj).SysID == this.SysID);
		}

		public override int GetHashCode()
		{
			return this.SysID.GetHashCode();
		}

		/// <summary>
		/// A null list yields an empty list rather than null, and a null element becomes a
		/// default-valued entry because the constructor skips the copy.
		/// </summary>
		public static List<ItemHstJsonModel> ToJsonModel(List<ItemHst> models)
		{
			List<ItemHstJsonModel> jsonModels = new List<ItemHstJsonModel>();
			if (models != null)
			{
				foreach (ItemHst m in models)
				{
					jsonModels.Add(new ItemHstJsonModel(m));
				}
			}
			return jsonModels;
		}
	}
}
