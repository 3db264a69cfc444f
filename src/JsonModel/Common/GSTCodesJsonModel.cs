/*
 * Converts GSTCodes records between the domain type and a Newtonsoft.Json shape that carries a
 * code string plus a sequence number and audit fields. The constructor or ToJsonModel copies
 * domain values out. GenerateModel copies them back onto the record Get returns for SeqNum, or
 * onto a new one.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute]
	public class GSTCodesJsonModel
	{
		[Newtonsoft.Json.JsonConstructor]
		private GSTCodesJsonModel()
		{
			SeqNum = 0;
			GSTCode = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null gstcodes leaves the defaults from the private constructor: SeqNum 0, an empty
		/// GSTCode and empty audit names, and null dates.
		/// </summary>
		public GSTCodesJsonModel(Zenlavo.Model.Common.GSTCodes gstcodes)
			:
				this()
		{
			if (gstcodes != null)
			{
				SeqNum = gstcodes.SeqNum;
				GSTCode = gstcodes.GSTCode;
				InsertedBy = gstcodes.InsertedBy;
				InsertedDateTime = gstcodes.InsertedDateTime;
				LastChangedBy = gstcodes.LastChangedBy;
				LastChangedDateTime = gstcodes.LastChangedDateTime;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String GSTCode { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> LastChangedDateTime { get; set; }

		/// <summary>
		/// All six fields are written to the result, so the JSON values fully replace those of the
		/// record Get found, including the audit fields.
		/// </summary>
		public Zenlavo.Model.Common.GSTCodes GenerateModel()
		{
			Zenlavo.Model.Common.GSTCodes model = Zenlavo.Model.Common.GSTCodes.Get(SeqNum);
			if (model == null)
				model = new Zenlavo.Model.Common.GSTCodes();
			model.SeqNum = SeqNum;
			model.GSTCode = GSTCode;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "GSTCodesJsonModel";
		}

		/// <summary>
		/// Equal whenever SeqNum matches, whatever GSTCode holds, in step with GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GSTCodesJsonModel && ((GSTCodesJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for null input, so the result is never null.
		/// </summary>
		public static List<Zenlavo.JsonModel.Common.GSTCodesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GSTCodes> models)
		{
			List<Zenlavo.JsonModel.Common.GSTCodesJsonModel> jsonModels = new List<Zenlavo.JsonModel.Common.GSTCodesJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new Zenlavo.JsonModel.Common.GSTCodesJsonModel(model));
				}
			}
			return jsonModels;
		}

	}
}
