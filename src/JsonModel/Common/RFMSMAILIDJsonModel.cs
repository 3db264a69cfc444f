/*
 * Carries one RFMSMAILID record between the domain model and JSON. The public constructor copies a
 * model's six fields into serializable properties, GenerateModel writes them back onto a model,
 * and ToJsonModel converts whole lists. Equality and hashing rest on SeqNum alone.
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
	public class RFMSMAILIDJsonModel
	{
		/// <summary>
		/// Json.NET uses this private constructor when deserializing. It seeds zero and
		/// empty-string defaults that any property present in the JSON then overwrites. The public
		/// constructor chains here, so a null model leaves these same defaults.
		/// </summary>
		[JsonConstructor]
		private RFMSMAILIDJsonModel()
		{
			this.SeqNum = default(int);
			this.Blank = default(int);
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		public RFMSMAILIDJsonModel(Model.Common.RFMSMAILID rfmsmailid) : this()
		{
			if(rfmsmailid != null)
			{
				this.SeqNum = rfmsmailid.SeqNum;
				this.Blank = rfmsmailid.Blank;
				this.InsertedBy = rfmsmailid.InsertedBy;
				this.InsertedDateTime = rfmsmailid.InsertedDateTime;
				this.LastChangedBy = rfmsmailid.LastChangedBy;
				this.LastChangedDateTime = rfmsmailid.LastChangedDateTime;
			}
		}
		#region Serialized Properties
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int Blank { get; set; }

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
		/// Fetches the record keyed by SeqNum first, so an existing record is updated in place
		/// rather than duplicated. A new instance is made only when Get returns null. Every field
		/// is then overwritten, so a JSON null for InsertedBy clears it on the model too.
		/// </summary>
		public Model.Common.RFMSMAILID GenerateModel()
		{
			Model.Common.RFMSMAILID returnRfmsmailid = Model.Common.RFMSMAILID.Get(this.SeqNum);
			if(returnRfmsmailid == null)
				returnRfmsmailid = new Model.Common.RFMSMAILID();

			returnRfmsmailid.SeqNum = this.SeqNum;
			returnRfmsmailid.Blank = this.Blank;
			returnRfmsmailid.InsertedBy = this.InsertedBy;
			returnRfmsmailid.InsertedDateTime = this.InsertedDateTime;
			returnRfmsmailid.LastChangedBy = this.LastChangedBy;
			returnRfmsmailid.LastChangedDateTime = this.LastChangedDateTime;
			return returnRfmsmailid;
		}

		public override string ToString()
		{
			return "RFMSMAILIDJsonModel";
		}

		/// <summary>
		/// Instances with the same SeqNum are equal whatever their other fields hold. GetHashCode
		/// hashes the same key, which keeps hashed collections consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
				&& obj is RFMSMAILIDJsonModel
				&& ((RFMSMAILIDJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list, not null. A null element still adds an entry filled
		/// with the constructor defaults.
		/// </summary>
		public static List<RFMSMAILIDJsonModel> ToJsonModel(List<Model.Common.RFMSMAILID> models)
		{
			List<RFMSMAILIDJsonModel> retJsonModels = new List<RFMSMAILIDJsonModel>();
			if(models != null)
			{
				foreach(Model.Common.RFMSMAILID model in models) {
					retJsonModels.Add(new RFMSMAILIDJsonModel(model));
				}
			}
			return retJsonModels;
		}
	}
}
