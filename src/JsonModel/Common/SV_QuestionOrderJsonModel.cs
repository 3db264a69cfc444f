/*
 * Carries the SeqNum, Survey, Question, Parent and Condition values of an SV_QuestionOrder between
 * the model and Newtonsoft.Json text. Building from a model copies each field, and GenerateModel
 * writes them back onto the model found by SeqNum or onto a fresh instance. The private
 * constructor supplies defaults for deserialization, and identity rests only on SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class SV_QuestionOrderJsonModel
	{
		/// <summary>
		/// Integer fields start at 0 and strings at "", so JSON lacking "Parent" produces Parent 0
		/// here and, through GenerateModel, on the model too.
		/// </summary>
		[JsonConstructor]
		private SV_QuestionOrderJsonModel()
		{
			SeqNum = 0;
			Survey = 0;
			Question = 0;
			Parent = 0;
			Condition = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Passing null leaves every property at the defaults set by the chained constructor.
		/// </summary>
		public SV_QuestionOrderJsonModel(SV_QuestionOrder sv_questionorder)
			: this()
		{
			if (sv_questionorder != null)
			{
				SeqNum = sv_questionorder.SeqNum;
				Survey = sv_questionorder.Survey;
				Question = sv_questionorder.Question;
				Parent = sv_questionorder.Parent;
				Condition = sv_questionorder.Condition;
				InsertedBy = sv_questionorder.InsertedBy;
				InsertedDateTime = sv_questionorder.InsertedDateTime;
				LastChangedBy = sv_questionorder.LastChangedBy;
				LastChangedDateTime = sv_questionorder.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int Survey { get; set; }

		[JsonProperty]
		public int Question { get; set; }

		[JsonProperty]
		public int Parent { get; set; }

		[JsonProperty]
		public string Condition { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		public SV_QuestionOrder GenerateModel()
		{
			// For SeqNum 7, Get(7) is asked first. If it returns null, a new SV_QuestionOrder gets
			// SeqNum 7 and every value below, including InsertedBy and both timestamps taken from
			// the JSON rather than kept from any stored row.
			SV_QuestionOrder sv_questionorder = SV_QuestionOrder.Get(SeqNum);
			if (sv_questionorder == null)
			{
				sv_questionorder = new SV_QuestionOrder();
			}

			sv_questionorder.SeqNum = SeqNum;
			sv_questionorder.Survey = Survey;
			sv_questionorder.Question = Question;
			sv_questionorder.Parent = Parent;
			sv_questionorder.Condition = Condition;
			sv_questionorder.InsertedBy = InsertedBy;
			sv_questionorder.InsertedDateTime = InsertedDateTime;
			sv_questionorder.LastChangedBy = LastChangedBy;
			sv_questionorder.LastChangedDateTime = LastChangedDateTime;
			return sv_questionorder;
		}

		public override string ToString()
		{
			return "SV_QuestionOrderJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Only SeqNum is compared, matching GetHashCode, so hash-based sets treat two payloads
			// with one SeqNum as one item.
			return obj != null && obj is SV_QuestionOrderJsonModel && ((SV_QuestionOrderJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}


		/// <summary>
		/// A null list yields an empty list, never null, and a null entry becomes an object holding
		/// only the defaults.
		/// </summary>
		public static List<SV_QuestionOrderJsonModel> ToJsonModel(List<SV_QuestionOrder> models)
		{
			List<SV_QuestionOrderJsonModel> jsonModels = new List<SV_QuestionOrderJsonModel>();
			if (models != null)
			{
				foreach (SV_QuestionOrder model in models)
				{
					jsonModels.Add(new SV_QuestionOrderJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
