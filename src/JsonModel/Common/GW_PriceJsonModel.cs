/*
 * Converts a GW_Price record to and from JSON. The public constructor copies every field of a
 * model into this shape, and Json.NET rebuilds it through the private constructor, with both
 * validity dates passing through a custom converter. GenerateModel writes the fields back onto the
 * record that Get returns for SeqNum, or onto a new GW_Price when none exists. Equality and
 * hashing depend only on SeqNum, so two prices for different sizes or colours with the same SeqNum
 * count as one.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

#pragma warning disable 0649
namespace Zenlavo.JsonModel.Common
{
	#region GW_Price
	[JsonObject]
	public class GW_PriceJsonModel
	{
		/// <summary>
		/// Json.NET calls this constructor and then sets only the properties present in the JSON.
		/// Absent strings stay empty, and absent dates, including FromDate and ToDate, stay null.
		/// </summary>
		[JsonConstructor]
		GW_PriceJsonModel()
		{
			this.SeqNum = 0;
			this.RevelationStyleNumber = String.Empty;
			this.SizeID = String.Empty;
			this.ColorID = String.Empty;
			this.PriceTypeCode = String.Empty;
			this.ZENLAVOPriceLevel = String.Empty;
			this.UnitCode = String.Empty;
			this.FromDate = null;
			this.ToDate = null;
			this.Price = String.Empty;
			this.InsertedBy = String.Empty;
			this.InsertedDateTime = null;
			this.LastChangedBy = String.Empty;
			this.LastChangedDateTime = null;
		}

		public GW_PriceJsonModel(GW_Price gw_price) : this()
		{
			// A null model leaves every default in place, giving SeqNum 0 and null dates.
			if(gw_price != null)
			{
				this.SeqNum = gw_price.SeqNum;
				this.RevelationStyleNumber = gw_price.RevelationStyleNumber;
				this.SizeID = gw_price.SizeID;
				this.ColorID = gw_price.ColorID;
				this.PriceTypeCode = gw_price.PriceTypeCode;
				this.ZENLAVOPriceLevel = gw_price.ZENLAVOPriceLevel;
				this.UnitCode = gw_price.UnitCode;
				this.FromDate = gw_price.FromDate;
				this.ToDate = gw_price.ToDate;
				this.Price = gw_price.Price;
				this.InsertedBy = gw_price.InsertedBy;
				this.InsertedDateTime = gw_price.InsertedDateTime;
				this.LastChangedBy = gw_price.LastChangedBy;
				this.LastChangedDateTime = gw_price.LastChangedDateTime;
			}
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string RevelationStyleNumber { get; set; }

		[JsonProperty]
		public string SizeID { get; set; }

		[JsonProperty]
		public string ColorID { get; set; }

		[JsonProperty]
		public string PriceTypeCode { get; set; }

		[JsonProperty]
		public string ZENLAVOPriceLevel { get; set; }

		[JsonProperty]
		public string UnitCode { get; set; }

		/// <summary>
		/// The dates use the project's Date type, read and written through ZenlavoDateConverter
		/// rather than Json.NET's DateTime handling; both validity dates use the same converter.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date FromDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ToDate { get; set; }

		/// <summary>
		/// The price travels as a string, exactly as held on the model. No parsing or number
		/// formatting happens here.
		/// </summary>
		[JsonProperty]
		public string Price { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion

		public GW_Price GenerateModel()
		{
			// Matching on SeqNum means an existing price has all fields replaced, including its
			// audit fields. A null result from Get means a new GW_Price receives the values
			// instead.
			GW_Price gw_price = GW_Price.Get(this.SeqNum);
			if(gw_price == null)
			{
				gw_price = new GW_Price();
			}

			gw_price.SeqNum = this.SeqNum;
			gw_price.RevelationStyleNumber = this.RevelationStyleNumber;
			gw_price.SizeID = this.SizeID;
			gw_price.ColorID = this.ColorID;
			gw_price.PriceTypeCode = this.PriceTypeCode;
			gw_price.ZENLAVOPriceLevel = this.ZENLAVOPriceLevel;
			gw_price.UnitCode = this.UnitCode;
			// The Date values are assigned as they stand, so a date the JSON omitted becomes null
			// on the model too.
			gw_price.FromDate = this.FromDate;
			gw_price.ToDate = this.ToDate;
			gw_price.Price = this.Price;
			gw_price.InsertedBy = this.InsertedBy;
			gw_price.InsertedDateTime = this.InsertedDateTime;
			gw_price.LastChangedBy = this.LastChangedBy;
			gw_price.LastChangedDateTime = this.LastChangedDateTime;
			return gw_price;
		}

		public override string ToString()
		{
			return "GW_PriceJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Only SeqNum is compared, so default-built instances, each with SeqNum 0, are all
			// equal to one another.
			return (obj != null && obj is GW_PriceJsonModel && ((GW_PriceJsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null input gives an empty list, and each element, null or not, produces exactly one
		/// entry in the same order.
		/// </summary>
		public static List<GW_PriceJsonModel> ToJsonModel(List<GW_Price> models)
		{
			List<GW_PriceJsonModel> result = new List<GW_PriceJsonModel>();
			if (models != null)
			{
				foreach(GW_Price model in models)
				{
					result.Add(new GW_PriceJsonModel(model));
				}
			}
			return result;
		}
	}
	#endregion
}
