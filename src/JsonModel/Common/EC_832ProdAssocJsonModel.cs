/*
 * Moves one record pairing a product sequence number with an associated product number between the
 * EC_832ProdAssoc entity and JSON. ProductSeqNum here maps to the entity's ProdSeqNum, and
 * AssocProdNum travels as AssociatedProduct. GenerateModel writes every field back onto the entity
 * that EC_832ProdAssoc.Get finds for SeqNum, or onto a new one.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class EC_832ProdAssocJsonModel
	{
		/// <summary>
		/// These defaults survive for any property the JSON leaves out, and GenerateModel copies
		/// them onto the entity.
		/// </summary>
		[JsonConstructor]
		private EC_832ProdAssocJsonModel()
		{
			SeqNum = 0;
			ProductSeqNum = 0;
			AssociatedProduct = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public EC_832ProdAssocJsonModel(EC_832ProdAssoc ec_832prodassoc) : this()
		{
			if (ec_832prodassoc != null)
			{
				SeqNum = ec_832prodassoc.SeqNum;
				ProductSeqNum = ec_832prodassoc.ProdSeqNum;
				AssociatedProduct = ec_832prodassoc.AssocProdNum;
				InsertedBy = ec_832prodassoc.InsertedBy;
				InsertedDateTime = ec_832prodassoc.InsertedDateTime;
				LastChangedBy = ec_832prodassoc.LastChangedBy;
				LastChangedDateTime = ec_832prodassoc.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ProductSeqNum { get; set; }

		[JsonProperty]
		public string AssociatedProduct { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		public EC_832ProdAssoc GenerateModel()
		{
			// If Get finds no record, the new entity takes SeqNum from this object, even when that
			// is the default 0.
			var ec_832prodassoc = EC_832ProdAssoc.Get(SeqNum);
			if (ec_832prodassoc == null)
			{
				ec_832prodassoc = new EC_832ProdAssoc();
			}

			ec_832prodassoc.SeqNum = SeqNum;
			ec_832prodassoc.ProdSeqNum = ProductSeqNum;
			ec_832prodassoc.AssocProdNum = AssociatedProduct;
			ec_832prodassoc.InsertedBy = InsertedBy;
			ec_832prodassoc.InsertedDateTime = InsertedDateTime;
			ec_832prodassoc.LastChangedBy = LastChangedBy;
			ec_832prodassoc.LastChangedDateTime = LastChangedDateTime;

			return ec_832prodassoc;
		}

		public override string ToString()
		{
			return "EC_832ProdAssocJsonModel";
		}

		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is Zenlavo.JsonModel.Common.EC_832ProdAssocJsonModel) && ((EC_832ProdAssocJsonModel)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list yields an empty list; each entry, including a null one, becomes one model.
		/// </summary>
		public static List<EC_832ProdAssocJsonModel> ToJsonModel(List<EC_832ProdAssoc> models)
		{
			var result = new List<EC_832ProdAssocJsonModel>();

			if (models != null)
			{
				foreach (var t in models)
				{
					result.Add(new EC_832ProdAssocJsonModel(t));
				}
			}

			return result;
		}
	}
}
