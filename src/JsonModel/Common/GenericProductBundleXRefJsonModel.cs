/*
 * Converts GenericProductBundleXRef records between the domain type and JSON for Newtonsoft.Json.
 * Each record holds two integer sequence numbers beside its own SeqNum and audit fields. Values
 * leave through the constructor or ToJsonModel and return through GenerateModel, which fills the
 * record Get returns for SeqNum, or a new one.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute]
	public class GenericProductBundleXRefJsonModel
	{
		/// <summary>
		/// Unlike the nullable PricelistSeqNum on GenericBundleMasterJsonModel, both link numbers
		/// here are plain ints, so a missing one deserializes to 0.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private GenericProductBundleXRefJsonModel()
		{
			SeqNum = 0;
			PricelistSeqNum = 0;
			MasterSeqNum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public GenericProductBundleXRefJsonModel(Zenlavo.Model.Common.GenericProductBundleXRef genericproductbundlexref)
			:
				this()
		{
			if (genericproductbundlexref != null)
			{
				SeqNum = genericproductbundlexref.SeqNum;
				PricelistSeqNum = genericproductbundlexref.PricelistSeqNum;
				MasterSeqNum = genericproductbundlexref.MasterSeqNum;
				InsertedBy = genericproductbundlexref.InsertedBy;
				InsertedDateTime = genericproductbundlexref.InsertedDateTime;
				LastChangedBy = genericproductbundlexref.LastChangedBy;
				LastChangedDateTime = genericproductbundlexref.LastChangedDateTime;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 SeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 PricelistSeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Int32 MasterSeqNum { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String InsertedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> InsertedDateTime { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.String LastChangedBy { get; set; }

		[Newtonsoft.Json.JsonProperty]
		public System.Nullable<System.DateTime> LastChangedDateTime { get; set; }

		/// <summary>
		/// The two link numbers are copied without checking that anything with those sequence
		/// numbers exists. All of the found record's values are replaced.
		/// </summary>
		public Zenlavo.Model.Common.GenericProductBundleXRef GenerateModel()
		{
			Zenlavo.Model.Common.GenericProductBundleXRef model = Zenlavo.Model.Common.GenericProductBundleXRef.Get(SeqNum);
			if (model == null)
				model = new Zenlavo.Model.Common.GenericProductBundleXRef();
			model.SeqNum = SeqNum;
			model.PricelistSeqNum = PricelistSeqNum;
			model.MasterSeqNum = MasterSeqNum;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "GenericProductBundleXRefJsonModel";
		}

		/// <summary>
		/// Only SeqNum decides equality: two rows linking different pairs but sharing a SeqNum
		/// compare equal and hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GenericProductBundleXRefJsonModel && ((GenericProductBundleXRefJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// An empty list comes back for null input. Otherwise there is one entry per element, in
		/// the original order.
		/// </summary>
		public static List<Zenlavo.JsonModel.Common.GenericProductBundleXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GenericProductBundleXRef> models)
		{
			List<Zenlavo.JsonModel.Common.GenericProductBundleXRefJsonModel> jsonModels = new List<Zenlavo.JsonModel.Common.GenericProductBundleXRefJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new Zenlavo.JsonModel.Common.GenericProductBundleXRefJsonModel(model));
				}
			}
			return jsonModels;
		}

	}
}
