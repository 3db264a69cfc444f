/*
 * Carries one web setup record between the Zenlavo.Model.Common.ECMaster_WebSetup domain object
 * and JSON via Newtonsoft.Json. The model constructor copies each field of the domain object in,
 * GenerateModel copies them back onto a record looked up by SeqNum or onto a fresh one, and
 * GenerateModels converts a whole list. SeqNum is the identity: Equals and GetHashCode use it
 * alone, and GenerateModel uses it to pick the record it overwrites.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.GridDataSources;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ECMaster_WebSetupJsonModel
	{

		#region Constructors

		/// <summary>
		/// Json.NET calls this when deserializing and then sets only the properties present in the
		/// JSON, so any property absent from the JSON keeps its empty string, 0 or null from here.
		/// Outside the class it is reached through the public constructor, which chains to it.
		/// </summary>
		[JsonConstructor]
		private ECMaster_WebSetupJsonModel()
		{

			this.SeqNum = 0;

			this.Supplier = "";

			this.SenderID = "";

			this.AccountNum = "";

			this.ClientID = "";

			this.API_KEY = "";

			this.Secret_Key = "";

			this.WebAddress = "";

			this.Active = null;

			this.ClientPhone = "";

			this.InsertedBy = "";

			this.InsertedDateTime = null;

			this.LastChangedBy = "";

			this.LastChangedDateTime = null;


		}

		/// <summary>
		/// Chains to the private constructor first, so passing null gives an all-default instance
		/// (SeqNum 0, strings empty, Active and the dates null) instead of throwing.
		/// </summary>
		public ECMaster_WebSetupJsonModel(Zenlavo.Model.Common.ECMaster_WebSetup ecmaster_websetup) : this()
		{
			if (ecmaster_websetup != null)
			{

				this.SeqNum = ecmaster_websetup.SeqNum;

				this.Supplier = ecmaster_websetup.Supplier;

				this.SenderID = ecmaster_websetup.SenderID;

				this.AccountNum = ecmaster_websetup.AccountNum;

				this.ClientID = ecmaster_websetup.ClientID;

				this.API_KEY = ecmaster_websetup.API_KEY;

				this.Secret_Key = ecmaster_websetup.Secret_Key;

				this.WebAddress = ecmaster_websetup.WebAddress;

				this.Active = ecmaster_websetup.Active;

				this.ClientPhone = ecmaster_websetup.ClientPhone;

				this.InsertedBy = ecmaster_websetup.InsertedBy;

				this.InsertedDateTime = ecmaster_websetup.InsertedDateTime;

				this.LastChangedBy = ecmaster_websetup.LastChangedBy;

				this.LastChangedDateTime = ecmaster_websetup.LastChangedDateTime;


			}
		}

		#endregion

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public string SenderID { get; set; }

		[JsonProperty]
		public string AccountNum { get; set; }

		[JsonProperty]
		public string ClientID { get; set; }

		[JsonProperty]
		public string API_KEY { get; set; }

		[JsonProperty]
		public string Secret_Key { get; set; }

		[JsonProperty]
		public string WebAddress { get; set; }

		[JsonProperty]
		public bool? Active { get; set; }

		[JsonProperty]
		public string ClientPhone { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		#region Public Methods

		/// <summary>
		/// Fetches the stored record for SeqNum and, when Get returns null, starts a new one. Every
		/// mapped field, SeqNum included, is then overwritten from this object, so a value left at
		/// its default here replaces whatever the stored record held.
		/// </summary>
		public Zenlavo.Model.Common.ECMaster_WebSetup GenerateModel()
		{
			Zenlavo.Model.Common.ECMaster_WebSetup ret = Zenlavo.Model.Common.ECMaster_WebSetup.Get(this.SeqNum) ?? new Zenlavo.Model.Common.ECMaster_WebSetup();

			ret.SeqNum = this.SeqNum;

			ret.Supplier = this.Supplier;

			ret.SenderID = this.SenderID;

			ret.AccountNum = this.AccountNum;

			ret.ClientID = this.ClientID;

			ret.API_KEY = this.API_KEY;

			ret.Secret_Key = this.Secret_Key;

			ret.WebAddress = this.WebAddress;

			ret.Active = this.Active;

			ret.ClientPhone = this.ClientPhone;

			ret.InsertedBy = this.InsertedBy;

			ret.InsertedDateTime = this.InsertedDateTime;

			ret.LastChangedBy = this.LastChangedBy;

			ret.LastChangedDateTime = this.LastChangedDateTime;


			return ret;

		}

		public override string ToString()
		{
			return "ECMaster_WebSetupJsonModel";
		}

		/// <summary>
		/// Equality rests on SeqNum alone, so two instances with different field values but the
		/// same SeqNum are equal, and two unsaved ones that both sit at SeqNum 0 also compare
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is null == false && obj is ECMaster_WebSetupJsonModel && ((ECMaster_WebSetupJsonModel)obj).SeqNum == this.SeqNum)
			{
				return true;
			}

			return false;
		}


		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<ECMaster_WebSetupJsonModel> GenerateModels(List<Zenlavo.Model.Common.ECMaster_WebSetup> inWebSetup)
		{
			List<ECMaster_WebSetupJsonModel> ret = new List<ECMaster_WebSetupJsonModel>();
			return inWebSetup.Select(x => new ECMaster_WebSetupJsonModel(x)).ToList();
		}

		#endregion

	}
}
