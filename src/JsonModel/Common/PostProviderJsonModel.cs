/*
 * Carries PostProvider rows between the domain type and JSON through Json.NET, with the public
 * constructor and GenerateModel copying the same twenty fields in opposite directions and
 * ToJsonModel converting lists. Unlike the other json model classes here, it does not look up an
 * existing record when generating a domain object and does not override Equals or GetHashCode, so
 * instances compare by reference.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// The PostProvider Json-serialize target model class.
	/// 
	/// </summary>
	[JsonObject]
	public class PostProviderJsonModel {

		/// <summary>
		/// Defaults for omitted JSON properties: empty strings, zero numbers, PAID false and null
		/// audit timestamps.
		/// </summary>
		[JsonConstructor]
		private PostProviderJsonModel() {
			SEQNUM = 0;
			INS_SEQNUM = 0;
			FIRSTNAME = "";
			LASTNAME = "";
			TAXTYPE = "";
			INV_NUM = "";
			INSTALL_DATE = 0;
			PRCODEDESC = "";
			EARNINGS_TYPE = "";
			EARNINGS = 0;
			CUSTNAME = "";
			WONUMBER = "";
			USERNAME = "";
			DEPTSEQNUM = 0;
			PAID = false;
			Store_Loc = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null source leaves all defaults from the private constructor, so SEQNUM is 0 and PAID
		/// is false.
		/// </summary>
		public PostProviderJsonModel(Zenlavo.Model.Common.PostProvider postprovider) : this() {
			if (postprovider != null) {
				this.SEQNUM = postprovider.SEQNUM;
				this.INS_SEQNUM = postprovider.INS_SEQNUM;
				this.FIRSTNAME = postprovider.FIRSTNAME;
				this.LASTNAME = postprovider.LASTNAME;
				this.TAXTYPE = postprovider.TAXTYPE;
				this.INV_NUM = postprovider.INV_NUM;
				this.INSTALL_DATE = postprovider.INSTALL_DATE;
				this.PRCODEDESC = postprovider.PRCODEDESC;
				this.EARNINGS_TYPE = postprovider.EARNINGS_TYPE;
				this.EARNINGS = postprovider.EARNINGS;
				this.CUSTNAME = postprovider.CUSTNAME;
				this.WONUMBER = postprovider.WONUMBER;
				this.USERNAME = postprovider.USERNAME;
				this.DEPTSEQNUM = postprovider.DEPTSEQNUM;
				this.PAID = postprovider.PAID;
				this.Store_Loc = postprovider.Store_Loc;
				this.InsertedBy = postprovider.InsertedBy;
				this.InsertedDateTime = postprovider.InsertedDateTime;
				this.LastChangedBy = postprovider.LastChangedBy;
				this.LastChangedDateTime = postprovider.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SEQNUM { get; set; }

		[JsonProperty]
		public int INS_SEQNUM { get; set; }

		[JsonProperty]
		public string FIRSTNAME { get; set; }

		[JsonProperty]
		public string LASTNAME { get; set; }

		[JsonProperty]
		public string TAXTYPE { get; set; }

		[JsonProperty]
		public string INV_NUM { get; set; }

		/// <summary>
		/// INSTALL_DATE is a plain int with no converter attached, so it is written as a JSON
		/// number and copied unchanged.
		/// </summary>
		[JsonProperty]
		public int INSTALL_DATE { get; set; }

		[JsonProperty]
		public string PRCODEDESC { get; set; }

		[JsonProperty]
		public string EARNINGS_TYPE { get; set; }

		/// <summary>
		/// EARNINGS is a double and passes through in both directions without rounding.
		/// </summary>
		[JsonProperty]
		public double EARNINGS { get; set; }

		[JsonProperty]
		public string CUSTNAME { get; set; }

		[JsonProperty]
		public string WONUMBER { get; set; }

		[JsonProperty]
		public string USERNAME { get; set; }

		[JsonProperty]
		public int DEPTSEQNUM { get; set; }

		/// <summary>
		/// A JSON true or false maps straight to PAID; an omitted value leaves it false.
		/// </summary>
		[JsonProperty]
		public bool PAID { get; set; }

		[JsonProperty]
		public int Store_Loc { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Always builds a new PostProvider, because model starts as null and no record is fetched
		/// by SEQNUM, then copies all twenty fields onto it.
		/// </summary>
		public Zenlavo.Model.Common.PostProvider GenerateModel() {
			Zenlavo.Model.Common.PostProvider model = null;
			if (model == null) {
				model = new Zenlavo.Model.Common.PostProvider();
			}

			model.SEQNUM = this.SEQNUM;
			model.INS_SEQNUM = this.INS_SEQNUM;
			model.FIRSTNAME = this.FIRSTNAME;
			model.LASTNAME = this.LASTNAME;
			model.TAXTYPE = this.TAXTYPE;
			model.INV_NUM = this.INV_NUM;
			model.INSTALL_DATE = this.INSTALL_DATE;
			model.PRCODEDESC = this.PRCODEDESC;
			model.EARNINGS_TYPE = this.EARNINGS_TYPE;
			model.EARNINGS = this.EARNINGS;
			model.CUSTNAME = this.CUSTNAME;
			model.WONUMBER = this.WONUMBER;
			model.USERNAME = this.USERNAME;
			model.DEPTSEQNUM = this.DEPTSEQNUM;
			model.PAID = this.PAID;
			model.Store_Loc = this.Store_Loc;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "PostProviderJsonModel";
		}

		/// <summary>
		/// A null list gives an empty list, and every element, including a null one, yields one
		/// entry; a null element yields defaults with SEQNUM 0.
		/// </summary>
		public static List<PostProviderJsonModel> ToJsonModel(List<PostProvider> models) {
			List<PostProviderJsonModel> jsonModels = new List<PostProviderJsonModel>();
			if (models != null) {
				foreach (PostProvider model in models) {
					jsonModels.Add(new PostProviderJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
