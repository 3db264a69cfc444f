/*
 * Carries one ItemHstBatchCtrl record across the JSON boundary, with custom converters for its
 * date and time values. The constructor and ToJsonModel convert records outward. GenerateModel
 * writes the values back onto the record that ItemHstBatchCtrl.Get returns for BatchNum, or onto a
 * new one. BatchNum is the only value Equals and GetHashCode use.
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
	public class ItemHstBatchCtrlJsonModel
	{
		/// <summary>
		/// Json.NET uses this private constructor and then assigns only the properties the JSON
		/// contains; BatchDate and BatchTime therefore stay null when absent. The public
		/// constructor starts from these same values.
		/// </summary>
		[JsonConstructor]
		private ItemHstBatchCtrlJsonModel()
		{
			BatchNum = 0;
            Flag = 0;
            BatchDate = null;
            BatchTime = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
		
		public ItemHstBatchCtrlJsonModel(ItemHstBatchCtrl itemhstbatchctrl) : this()
		{
			// A null source leaves the defaults, including BatchNum 0.
			if (itemhstbatchctrl != null)
			{
				this.BatchNum = itemhstbatchctrl.BatchNum;
				this.Flag = itemhstbatchctrl.Flag;
				this.BatchDate = itemhstbatchctrl.BatchDate;
				this.BatchTime = itemhstbatchctrl.BatchTime;
				this.InsertedBy = itemhstbatchctrl.InsertedBy;
				this.InsertedDateTime = itemhstbatchctrl.InsertedDateTime;
				this.LastChangedBy = itemhstbatchctrl.LastChangedBy;
				this.LastChangedDateTime = itemhstbatchctrl.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int BatchNum { get; set; }
		
		[JsonProperty]
		public int Flag { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date BatchDate { get; set; }
		
		/// <summary>
		/// Time is a custom type; ZenlavoTimeConverter handles it, just as ZenlavoDateConverter
		/// handles BatchDate.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time BatchTime { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Keyed on BatchNum: the record Get returns is updated in place, or a new one is created
		/// when it returns null. Every field, including both dates and times, is then replaced by
		/// the values held here.
		/// </summary>
		public ItemHstBatchCtrl GenerateModel()
		{
			ItemHstBatchCtrl itemhstbatchctrl = ItemHstBatchCtrl.Get(BatchNum);
			if (itemhstbatchctrl == null)
			{
				itemhstbatchctrl = new ItemHstBatchCtrl();
			}
			itemhstbatchctrl.BatchNum = this.BatchNum;
			itemhstbatchctrl.Flag = this.Flag;
			itemhstbatchctrl.BatchDate = this.BatchDate;
			itemhstbatchctrl.BatchTime = this.BatchTime;
			itemhstbatchctrl.InsertedBy = this.InsertedBy;
			itemhstbatchctrl.InsertedDateTime = this.InsertedDateTime;
			itemhstbatchctrl.LastChangedBy = this.LastChangedBy;
			itemhstbatchctrl.LastChangedDateTime = this.LastChangedDateTime;
			return itemhstbatchctrl;
		}

		public override string ToString()
		{
			return "ItemHstBatchCtrlJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Compares BatchNum only; for example two models with BatchNum 3 and different Flag
			// values are equal.
			return obj != null && obj is ItemHstBatchCtrlJsonModel && ((ItemHstBatchCtrlJsonModel) obj).BatchNum == this.BatchNum;
		}

		public override int GetHashCode()
		{
			return BatchNum.GetHashCode();
		}

		/// <summary>
		/// Keeps list order; a null list becomes an empty list and a null element becomes a
		/// default-valued entry.
		/// </summary>
		public static List<ItemHstBatchCtrlJsonModel> ToJsonModel(List<ItemHstBatchCtrl> models) 
		{
			List<ItemHstBatchCtrlJsonModel> retVal = new List<ItemHstBatchCtrlJsonModel>();
			if (models != null)
			{
				foreach (ItemHstBatchCtrl model in models)
				{
					retVal.Add(new ItemHstBatchCtrlJsonModel(model));
				}
			}
			return retVal;
		}
	}
}
