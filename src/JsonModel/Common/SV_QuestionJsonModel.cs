/*
 * Moves a survey question's fields between the SV_Question model and JSON read and written by
 * Newtonsoft.Json. The public constructor copies each model field onto a JSON property.
 * GenerateModel copies them back onto the model that SV_Question.Get returns for SeqNum, or onto a
 * new one. Reading JSON goes through the private constructor, so fields absent from the text keep
 * its defaults. Equality and hashing use SeqNum alone, and ToJsonModel maps whole lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class SV_QuestionJsonModel
	{
		/// <summary>
		/// Newtonsoft.Json calls this constructor when reading JSON and then sets only the
		/// properties the text contains, so a payload without "Title" leaves Title as "" rather
		/// than null.
		/// </summary>
		[JsonConstructor]
		private SV_QuestionJsonModel()
		{
			SeqNum = 0;
			Survey = 0;
			Title = "";
			Text = "";
			X = 0d;
			Y = 0d;
			Width = 0d;
			Height = 0d;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null question is accepted and yields an object holding just the defaults from the
		/// chained private constructor.
		/// </summary>
		public SV_QuestionJsonModel(SV_Question sv_question)
			: this()
		{
			if (sv_question != null)
			{
				SeqNum = sv_question.SeqNum;
				Survey = sv_question.Survey;
				Title = sv_question.Title;
				Text = sv_question.Text;
				X = sv_question.X;
				Y = sv_question.Y;
				Width = sv_question.Width;
				Height = sv_question.Height;
				InsertedBy = sv_question.InsertedBy;
				InsertedDateTime = sv_question.InsertedDateTime;
				LastChangedBy = sv_question.LastChangedBy;
				LastChangedDateTime = sv_question.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int Survey { get; set; }

		[JsonProperty]
		public string Title { get; set; }

		[JsonProperty]
		public string Text { get; set; }

		[JsonProperty]
		public double X { get; set; }

		[JsonProperty]
		public double Y { get; set; }

		[JsonProperty]
		public double Width { get; set; }

		[JsonProperty]
		public double Height { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		public SV_Question GenerateModel()
		{
			// Every property below replaces the target's value, so JSON that omitted "Text" writes
			// "" over the text an existing question held.
			SV_Question sv_question = SV_Question.Get(SeqNum);
			if (sv_question == null)
			{
				sv_question = new SV_Question();
			}

			sv_question.SeqNum = SeqNum;
			sv_question.Survey = Survey;
			sv_question.Title = Title;
			sv_question.Text = Text;
			sv_question.X = X;
			sv_question.Y = Y;
			sv_question.Width = Width;
			sv_question.Height = Height;
			sv_question.InsertedBy = InsertedBy;
			sv_question.InsertedDateTime = InsertedDateTime;
			sv_question.LastChangedBy = LastChangedBy;
			sv_question.LastChangedDateTime = LastChangedDateTime;
			return sv_question;
		}

		public override string ToString()
		{
			return "SV_QuestionJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Two objects with the same SeqNum are equal even when every other field differs,
			// which keeps this consistent with GetHashCode.
			return obj != null && obj is SV_QuestionJsonModel && ((SV_QuestionJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}


		public static List<SV_QuestionJsonModel> ToJsonModel(List<SV_Question> models)
		{
			List<SV_QuestionJsonModel> jsonModels = new List<SV_QuestionJsonModel>();
			if (models != null)
			{
				foreach (SV_Question model in models)
				{
					jsonModels.Add(new SV_QuestionJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
