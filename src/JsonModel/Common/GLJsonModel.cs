/*
 * Maps GL entries between the domain GL type and a JSON shape for Newtonsoft.Json. The public
 * constructor and ToJsonModel copy domain values out field by field. GenerateModel copies them
 * back onto the GL that Get finds for SeqNum, or onto a new GL. Trans_Date passes through
 * ZenlavoDateConverter on its way to and from JSON, while the other fields use the serializer's
 * default handling.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute]
	public class GLJsonModel
	{
		/// <summary>
		/// Deserialization starts here, so fields missing from the JSON keep these values: empty
		/// codes and text, zero amounts and period, and null dates.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private GLJsonModel()
		{
			SeqNum = 0;
			Trans_Date = null;
			Period = 0;
			Act_Code = "";
			Description = "";
			Beg_Bal = 0;
			Debit = 0;
			Credit = 0;
			End_Bal = 0;
			Trans_Type = "";
			Store_Loc = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public GLJsonModel(Zenlavo.Model.Common.GL gl)
			:
				this()
		{
			if (gl != null)
			{
				SeqNum = gl.SeqNum;
				Trans_Date = gl.Trans_Date;
				Period = gl.Period;
				Act_Code = gl.Act_Code;
				Description = gl.Description;
				Beg_Bal = gl.Beg_Bal;
				Debit = gl.Debit;
				Credit = gl.Credit;
				End_Bal = gl.End_Bal;
				Trans_Type = gl.Trans_Type;
				Store_Loc = gl.Store_Loc;
				InsertedBy = gl.InsertedBy;
				InsertedDateTime = gl.InsertedDateTime;
				LastChangedBy = gl.LastChangedBy;
				LastChangedDateTime = gl.LastChangedDateTime;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum { get; set; }

		/// <summary>
		/// ZenlavoDateConverter alone controls how this Date is written to and read from JSON. Its
		/// default is null rather than a date.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Trans_Date { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int16 Period { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Act_Code { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Description { get; set; }

		/// <summary>
		/// The four balance amounts are doubles copied as given in both directions; nothing here
		/// derives End_Bal from the others.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.Double Beg_Bal { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Double Debit { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Double Credit { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Double End_Bal { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String Trans_Type { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 Store_Loc { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> LastChangedDateTime { get; set; }

		/// <summary>
		/// The found GL is changed in place and every field is replaced. A JSON body that omitted
		/// Debit would therefore set the stored Debit to 0, taken from the constructor default.
		/// </summary>
		public Zenlavo.Model.Common.GL GenerateModel()
		{
			Zenlavo.Model.Common.GL model = Zenlavo.Model.Common.GL.Get(SeqNum);
			if (model == null)
				model = new Zenlavo.Model.Common.GL();
			model.SeqNum = SeqNum;
			model.Trans_Date = Trans_Date;
			model.Period = Period;
			model.Act_Code = Act_Code;
			model.Description = Description;
			model.Beg_Bal = Beg_Bal;
			model.Debit = Debit;
			model.Credit = Credit;
			model.End_Bal = End_Bal;
			model.Trans_Type = Trans_Type;
			model.Store_Loc = Store_Loc;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "GLJsonModel";
		}

		/// <summary>
		/// Identity is SeqNum only, and GetHashCode uses the same key, so equal entries share a
		/// hash.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GLJsonModel && ((GLJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list. Each element, null ones included, becomes one item in
		/// the same order, and a null element gives a defaults-only entry.
		/// </summary>
		public static List<Zenlavo.JsonModel.Common.GLJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GL> models)
		{
			List<Zenlavo.JsonModel.Common.GLJsonModel> jsonModels = new List<Zenlavo.JsonModel.Common.GLJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new Zenlavo.JsonModel.Common.GLJsonModel(model));
				}
			}
			return jsonModels;
		}

	}
}
