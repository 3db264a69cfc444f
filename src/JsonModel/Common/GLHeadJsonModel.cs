/*
 * Carries GLHead records to and from JSON through Newtonsoft.Json. The public constructor copies a
 * domain GLHead's values into flat JSON properties, and ToJsonModel does the same for a whole
 * list. GenerateModel goes the other way: it fetches the GLHead that Get returns for SeqNum, or
 * starts a new one, and overwrites every field. Equality and hashing rest on SeqNum alone.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute]
	public class GLHeadJsonModel
	{
		/// <summary>
		/// The deserializer calls this first, so a string property missing from the JSON ends up
		/// empty rather than null, and both dates stay null.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private GLHeadJsonModel()
		{
			SeqNum = 0;
			GLConfigFileSeqNum = 0;
			Heading = "";
			Type = "";
			Priority = 0;
			ShowDetail = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Chains to the private constructor first, so a null glhead yields an object holding only
		/// those defaults, with SeqNum 0. A non-null one overwrites every field, and copies null
		/// strings if the source holds them.
		/// </summary>
		public GLHeadJsonModel(Zenlavo.Model.Common.GLHead glhead)
			:
				this()
		{
			if (glhead != null)
			{
				SeqNum = glhead.SeqNum;
				GLConfigFileSeqNum = glhead.GLConfigFileSeqNum;
				Heading = glhead.Heading;
				Type = glhead.Type;
				Priority = glhead.Priority;
				ShowDetail = glhead.ShowDetail;
				InsertedBy = glhead.InsertedBy;
				InsertedDateTime = glhead.InsertedDateTime;
				LastChangedBy = glhead.LastChangedBy;
				LastChangedDateTime = glhead.LastChangedDateTime;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 GLConfigFileSeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Heading { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Type { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 Priority { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Boolean ShowDetail { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> LastChangedDateTime { get; set; }

		/// <summary>
		/// Whatever Get returns for this SeqNum is changed in place, and every field, audit fields
		/// included, is replaced by this object's values. When nothing comes back, a new GLHead is
		/// filled instead.
		/// </summary>
		public Zenlavo.Model.Common.GLHead GenerateModel()
		{
			Zenlavo.Model.Common.GLHead model = Zenlavo.Model.Common.GLHead.Get(SeqNum);
			if (model == null)
				model = new Zenlavo.Model.Common.GLHead();
			model.SeqNum = SeqNum;
			model.GLConfigFileSeqNum = GLConfigFileSeqNum;
			model.Heading = Heading;
			model.Type = Type;
			model.Priority = Priority;
			model.ShowDetail = ShowDetail;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "GLHeadJsonModel";
		}

		/// <summary>
		/// Only SeqNum counts: two heads with SeqNum 5 but different Heading text are equal, and
		/// GetHashCode uses the same key, so hashed collections treat them as one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GLHeadJsonModel && ((GLHeadJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		public static List<Zenlavo.JsonModel.Common.GLHeadJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GLHead> models)
		{
			List<Zenlavo.JsonModel.Common.GLHeadJsonModel> jsonModels = new List<Zenlavo.JsonModel.Common.GLHeadJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new Zenlavo.JsonModel.Common.GLHeadJsonModel(model));
				}
			}
			return jsonModels;
		}

	}
}
