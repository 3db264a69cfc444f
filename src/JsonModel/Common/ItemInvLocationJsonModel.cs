/*
 * Carries one ItemInvLocation record across the JSON boundary with names identical to the domain
 * type. The constructor and ToJsonModel convert records outward. GenerateModel copies everything
 * back onto the record that ItemInvLocation.Get returns for SEQNUM, or onto a new one. SEQNUM
 * alone defines equality and hashing.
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
	public class ItemInvLocationJsonModel
	{
		/// <summary>
		/// Json.NET calls this private constructor and then sets only the properties present in the
		/// JSON, so absent ones keep these defaults.
		/// </summary>
		[JsonConstructor]
		private ItemInvLocationJsonModel()
		{
			SEQNUM = 0;
            SYSTEMREFNUM = 0;
            LOCATION = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
		
		public ItemInvLocationJsonModel(ItemInvLocation iteminvlocation) : this()
		{
			// A null source yields only defaults, with SEQNUM 0.
			if (iteminvlocation != null)
			{
				this.SEQNUM = iteminvlocation.SEQNUM;
				this.SYSTEMREFNUM = iteminvlocation.SYSTEMREFNUM;
				this.LOCATION = iteminvlocation.LOCATION;
				this.InsertedBy = iteminvlocation.InsertedBy;
				this.InsertedDateTime = iteminvlocation.InsertedDateTime;
				this.LastChangedBy = iteminvlocation.LastChangedBy;
				this.LastChangedDateTime = iteminvlocation.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SEQNUM { get; set; }
		
		[JsonProperty]
		public int SYSTEMREFNUM { get; set; }
		
		[JsonProperty]
		public string LOCATION { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Updates the record found by SEQNUM, or a new instance when Get returns null, overwriting
		/// every field with the values held here.
		/// </summary>
		public ItemInvLocation GenerateModel()
		{
			ItemInvLocation iteminvlocation = ItemInvLocation.Get(SEQNUM);
			if (iteminvlocation == null)
			{
				iteminvlocation = new ItemInvLocation();
			}
			iteminvlocation.SEQNUM = this.SEQNUM;
			iteminvlocation.SYSTEMREFNUM = this.SYSTEMREFNUM;
			iteminvlocation.LOCATION = this.LOCATION;
			iteminvlocation.InsertedBy = this.InsertedBy;
			iteminvlocation.InsertedDateTime = this.InsertedDateTime;
			iteminvlocation.LastChangedBy = this.LastChangedBy;
			iteminvlocation.LastChangedDateTime = this.LastChangedDateTime;
			return iteminvlocation;
		}

		public override string ToString()
		{
			return "ItemInvLocationJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Two models with the same SEQNUM are equal even if LOCATION or SYSTEMREFNUM differ.
			return obj != null && obj is ItemInvLocationJsonModel && ((ItemInvLocationJsonModel) obj).SEQNUM == this.SEQNUM;
		}

		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}

		/// <summary>
		/// Converts in order; a null list gives an empty list and a null element gives a
		/// default-valued entry.
		/// </summary>
		public static List<ItemInvLocationJsonModel> ToJsonModel(List<ItemInvLocation> models) 
		{
			List<ItemInvLocationJsonModel> retVal = new List<ItemInvLocationJsonModel>();
			if (models != null)
			{
				foreach (ItemInvLocation model in models)
				{
					retVal.Add(new ItemInvLocationJsonModel(model));
				}
			}
			return retVal;
		}
	}
}
