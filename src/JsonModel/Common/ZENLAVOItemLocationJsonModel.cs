/*
 * Moves a ZENLAVOItemLocation record between the domain model and JSON. The public constructor
 * copies the model's fields into upper-case serialized properties, and GenerateModel writes them
 * back onto the stored record for SEQNUM or onto a new one. ToJsonModel maps lists. Equality and
 * hashing depend only on SEQNUM.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ZENLAVOItemLocationJsonModel
	{
		/// <summary>
		/// Json.NET calls this constructor when deserializing, and the public constructor chains to
		/// it first. Integers start at zero, PRIMARYLOCATION at false, strings at empty and the
		/// audit stamps at null. JSON properties that are present overwrite these values.
		/// </summary>
		[JsonConstructor]
		private ZENLAVOItemLocationJsonModel()
		{
			this.SEQNUM = default(int);
			this.RFMSBARCODE = default(int);
			this.LOCATION = "";
			this.ACTION = default(int);
			this.SOURCE = default(int);
			this.PRIMARYLOCATION = default(bool);
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// When the model is null, the defaults from the private constructor stay in place instead
		/// of an exception being thrown. Otherwise each field is copied one to one under the same
		/// name.
		/// </summary>
		public ZENLAVOItemLocationJsonModel(Model.Common.ZENLAVOItemLocation rfmsitemlocation) : this()
		{
			if(rfmsitemlocation != null)
			{
				this.SEQNUM = rfmsitemlocation.SEQNUM;
				this.RFMSBARCODE = rfmsitemlocation.RFMSBARCODE;
				this.LOCATION = rfmsitemlocation.LOCATION;
				this.ACTION = rfmsitemlocation.ACTION;
				this.SOURCE = rfmsitemlocation.SOURCE;
				this.PRIMARYLOCATION = rfmsitemlocation.PRIMARYLOCATION;
				this.InsertedBy = rfmsitemlocation.InsertedBy;
				this.InsertedDateTime = rfmsitemlocation.InsertedDateTime;
				this.LastChangedBy = rfmsitemlocation.LastChangedBy;
				this.LastChangedDateTime = rfmsitemlocation.LastChangedDateTime;
			}
		}
		#region Serialized Properties
		[JsonProperty]
		public int SEQNUM { get; set; }

		[JsonProperty]
		public int RFMSBARCODE { get; set; }

		[JsonProperty]
		public string LOCATION { get; set; }

		[JsonProperty]
		public int ACTION { get; set; }

		[JsonProperty]
		public int SOURCE { get; set; }

		[JsonProperty]
		public bool PRIMARYLOCATION { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion


		/// <summary>
		/// Looks up the record with Get(SEQNUM), so JSON with an existing SEQNUM edits that
		/// location in place. A SEQNUM with no match, such as the default zero when the JSON omits
		/// it, leads to a fresh model instance instead.
		/// </summary>
		public Model.Common.ZENLAVOItemLocation GenerateModel()
		{
			Model.Common.ZENLAVOItemLocation returnRfmsitemlocation = Model.Common.ZENLAVOItemLocation.Get(this.SEQNUM);
			if(returnRfmsitemlocation == null)
				returnRfmsitemlocation = new Model.Common.ZENLAVOItemLocation();

			// Every field is assigned, including SEQNUM and the audit stamps, so the model ends up
			// holding exactly the JSON's values, nulls included.
			returnRfmsitemlocation.SEQNUM = this.SEQNUM;
			returnRfmsitemlocation.RFMSBARCODE = this.RFMSBARCODE;
			returnRfmsitemlocation.LOCATION = this.LOCATION;
			returnRfmsitemlocation.ACTION = this.ACTION;
			returnRfmsitemlocation.SOURCE = this.SOURCE;
			returnRfmsitemlocation.PRIMARYLOCATION = this.PRIMARYLOCATION;
			returnRfmsitemlocation.InsertedBy = this.InsertedBy;
			returnRfmsitemlocation.InsertedDateTime = this.InsertedDateTime;
			returnRfmsitemlocation.LastChangedBy = this.LastChangedBy;
			returnRfmsitemlocation.LastChangedDateTime = this.LastChangedDateTime;
			return returnRfmsitemlocation;
		}

		public override string ToString()
		{
			return "ZENLAVOItemLocationJsonModel";
		}

		/// <summary>
		/// Two locations with the same SEQNUM are equal even if LOCATION or RFMSBARCODE differ.
		/// GetHashCode hashes SEQNUM to match.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
				&& obj is ZENLAVOItemLocationJsonModel
				&& ((ZENLAVOItemLocationJsonModel)obj).SEQNUM == this.SEQNUM;
		}

		public override int GetHashCode()
		{
			return this.SEQNUM.GetHashCode();
		}

		/// <summary>
		/// A null input gives an empty list rather than null. Every element, null or not, adds one
		/// entry, so input and output lengths are the same.
		/// </summary>
		public static List<ZENLAVOItemLocationJsonModel> ToJsonModel(List<Model.Common.ZENLAVOItemLocation> models)
		{
			List<ZENLAVOItemLocationJsonModel> retJsonModels = new List<ZENLAVOItemLocationJsonModel>();
			if(models != null)
			{
				foreach(Model.Common.ZENLAVOItemLocation model in models) {
					retJsonModels.Add(new ZENLAVOItemLocationJsonModel(model));
				}
			}
			return retJsonModels;
		}
	}
}
