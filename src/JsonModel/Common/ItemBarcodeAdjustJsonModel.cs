/*
 * Carries one ItemBarcodeAdjust record across the JSON boundary with the same property names as
 * the domain type, so every field is copied one-to-one. The constructor and ToJsonModel convert
 * records outward. GenerateModel updates the record that ItemBarcodeAdjust.Get returns for SEQNUM,
 * or a new one. SEQNUM is the only value Equals and GetHashCode use.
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
	public class ItemBarcodeAdjustJsonModel
	{
		/// <summary>
		/// Json.NET calls this private constructor and then fills only the properties present in
		/// the JSON, so absent values keep these defaults; the public constructor chains here too.
		/// </summary>
		[JsonConstructor]
		private ItemBarcodeAdjustJsonModel()
		{
			SEQNUM = 0;
            RFMSBARCODE = 0;
            SYSTEMREFNUM = 0;
            ADJUSTAMT = 0;
            LOCATION = "";
            CANTADJUST = false;
            BARCODESTR = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
		
		public ItemBarcodeAdjustJsonModel(ItemBarcodeAdjust itembarcodeadjust) : this()
		{
			// With a null source the object keeps the defaults, including SEQNUM 0.
			if (itembarcodeadjust != null)
			{
				this.SEQNUM = itembarcodeadjust.SEQNUM;
				this.RFMSBARCODE = itembarcodeadjust.RFMSBARCODE;
				this.SYSTEMREFNUM = itembarcodeadjust.SYSTEMREFNUM;
				this.ADJUSTAMT = itembarcodeadjust.ADJUSTAMT;
				this.LOCATION = itembarcodeadjust.LOCATION;
				this.CANTADJUST = itembarcodeadjust.CANTADJUST;
				this.BARCODESTR = itembarcodeadjust.BARCODESTR;
				this.InsertedBy = itembarcodeadjust.InsertedBy;
				this.InsertedDateTime = itembarcodeadjust.InsertedDateTime;
				this.LastChangedBy = itembarcodeadjust.LastChangedBy;
				this.LastChangedDateTime = itembarcodeadjust.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SEQNUM { get; set; }
		
		[JsonProperty]
		public int RFMSBARCODE { get; set; }
		
		[JsonProperty]
		public int SYSTEMREFNUM { get; set; }
		
		[JsonProperty]
		public double ADJUSTAMT { get; set; }
		
		[JsonProperty]
		public string LOCATION { get; set; }
		
		[JsonProperty]
		public bool CANTADJUST { get; set; }
		
		[JsonProperty]
		public string BARCODESTR { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Looks up the existing record by SEQNUM and falls back to a new instance when none comes
		/// back. All fields are then overwritten from this object, so defaults left by missing JSON
		/// properties also replace the stored values.
		/// </summary>
		public ItemBarcodeAdjust GenerateModel()
		{
			ItemBarcodeAdjust itembarcodeadjust = ItemBarcodeAdjust.Get(SEQNUM);
			if (itembarcodeadjust == null)
			{
				itembarcodeadjust = new ItemBarcodeAdjust();
			}
			itembarcodeadjust.SEQNUM = this.SEQNUM;
			itembarcodeadjust.RFMSBARCODE = this.RFMSBARCODE;
			itembarcodeadjust.SYSTEMREFNUM = this.SYSTEMREFNUM;
			itembarcodeadjust.ADJUSTAMT = this.ADJUSTAMT;
			itembarcodeadjust.LOCATION = this.LOCATION;
			itembarcodeadjust.CANTADJUST = this.CANTADJUST;
			itembarcodeadjust.BARCODESTR = this.BARCODESTR;
			itembarcodeadjust.InsertedBy = this.InsertedBy;
			itembarcodeadjust.InsertedDateTime = this.InsertedDateTime;
			itembarcodeadjust.LastChangedBy = this.LastChangedBy;
			itembarcodeadjust.LastChangedDateTime = this.LastChangedDateTime;
			return itembarcodeadjust;
		}

		public override string ToString()
		{
			return "ItemBarcodeAdjustJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Equality rests on SEQNUM alone; for example two models with SEQNUM 7 and different
			// ADJUSTAMT compare equal.
			return obj != null && obj is ItemBarcodeAdjustJsonModel && ((ItemBarcodeAdjustJsonModel) obj).SEQNUM == this.SEQNUM;
		}

		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}

		/// <summary>
		/// Preserves list order; a null list gives an empty result and a null element gives a
		/// default-valued entry.
		/// </summary>
		public static List<ItemBarcodeAdjustJsonModel> ToJsonModel(List<ItemBarcodeAdjust> models) 
		{
			List<ItemBarcodeAdjustJsonModel> retVal = new List<ItemBarcodeAdjustJsonModel>();
			if (models != null)
			{
				foreach (ItemBarcodeAdjust model in models)
				{
					retVal.Add(new ItemBarcodeAdjustJsonModel(model));
				}
			}
			return retVal;
		}
	}
}
