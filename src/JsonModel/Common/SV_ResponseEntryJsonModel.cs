/*
 * Moves one survey response entry, with its ResponseSeqNum, Order, Title, Question and Response
 * text, between the SV_ResponseEntry model and Newtonsoft.Json JSON. The model-taking constructor
 * fills the properties, and GenerateModel pushes them back onto the entry Get returns for SeqNum,
 * creating one when Get returns null. Deserialization starts from the private constructor's
 * defaults. Equality uses SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class SV_ResponseEntryJsonModel
	{
		/// <summary>
		/// Question and Response are strings in this type, and all text fields begin as "", so a
		/// JSON body missing "Response" stores "" instead of null.
		/// </summary>
		[JsonConstructor]
		private SV_ResponseEntryJsonModel()
		{
			SeqNum = 0;
			ResponseSeqNum = 0;
			Order = 0;
			Title = "";
			Question = "";
			Response = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null entry is allowed and leaves the object at its defaults.
		/// </summary>
		public SV_ResponseEntryJsonModel(SV_ResponseEntry sv_responseentry)
			: this()
		{
			if (sv_responseentry != null)
			{
				SeqNum = sv_responseentry.SeqNum;
				ResponseSeqNum = sv_responseentry.ResponseSeqNum;
				Order = sv_responseentry.Order;
				Title = sv_responseentry.Title;
				Question = sv_responseentry.Question;
				Response = sv_responseentry.Response;
				InsertedBy = sv_responseentry.InsertedBy;
				InsertedDateTime = sv_responseentry.InsertedDateTime;
				LastChangedBy = sv_responseentry.LastChangedBy;
				LastChangedDateTime = sv_responseentry.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ResponseSeqNum { get; set; }

		[JsonProperty]
		public int Order { get; set; }

		[JsonProperty]
		public string Title { get; set; }

		[JsonProperty]
		public string Question { get; set; }

		[JsonProperty]
		public string Response { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		public SV_ResponseEntry GenerateModel()
		{
			// With JSON {"SeqNum":0,"Order":2}, Get(0) is called. When it returns null, a new
			// entry gets Order 2, ResponseSeqNum 0 and "" for each string, because every
			// assignment below runs whether or not the field was present.
			SV_ResponseEntry sv_responseentry = SV_ResponseEntry.Get(SeqNum);
			if (sv_responseentry == null)
			{
				sv_responseentry = new SV_ResponseEntry();
			}

			sv_responseentry.SeqNum = SeqNum;
			sv_responseentry.ResponseSeqNum = ResponseSeqNum;
			sv_responseentry.Order = Order;
			sv_responseentry.Title = Title;
			sv_responseentry.Question = Question;
			sv_responseentry.Response = Response;
			sv_responseentry.InsertedBy = InsertedBy;
			sv_responseentry.InsertedDateTime = InsertedDateTime;
			sv_responseentry.LastChangedBy = LastChangedBy;
			sv_responseentry.LastChangedDateTime = LastChangedDateTime;
			return sv_responseentry;
		}

		public override string ToString()
		{
			return "SV_ResponseEntryJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Objects with one SeqNum compare equal regardless of Title, Question or Response,
			// consistent with the hash below.
			return obj != null && obj is SV_ResponseEntryJsonModel && ((SV_ResponseEntryJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}


		/// <summary>
		/// An empty or null input list returns an empty list. Each element gets its own wrapper in
		/// the input order.
		/// </summary>
		public static List<SV_ResponseEntryJsonModel> ToJsonModel(List<SV_ResponseEntry> models)
		{
			List<SV_ResponseEntryJsonModel> jsonModels = new List<SV_ResponseEntryJsonModel>();
			if (models != null)
			{
				foreach (SV_ResponseEntry model in models)
				{
					jsonModels.Add(new SV_ResponseEntryJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
