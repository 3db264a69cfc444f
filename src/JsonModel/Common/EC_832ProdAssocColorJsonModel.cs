/*
 * Moves one record holding a ColorSeqNum and an associated product number between the
 * EC_832ProdAssocColor entity and JSON. The public constructor and ToJsonModel copy entities out.
 * On the way in, Json.NET applies the private constructor's defaults and then the JSON's values.
 * GenerateModel writes everything back onto the entity that Get finds by SeqNum, or onto a new
 * one. The entity's AssocProdNum travels in JSON as AssociatedProduct.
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
	public class EC_832ProdAssocColorJsonModel
	{
		[JsonConstructor]
		private EC_832ProdAssocColorJsonModel()
		{
			SeqNum = 0;
			ColorSeqNum = 0;
			AssociatedProduct = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null entity leaves the defaults in place: SeqNum and ColorSeqNum 0, empty strings and
		/// null timestamps.
		/// </summary>
		public EC_832ProdAssocColorJsonModel(EC_832ProdAssocColor ec_832prodassoccolor) : this()
		{
			if (ec_832prodassoccolor != null)
			{
				SeqNum = ec_832prodassoccolor.SeqNum;
				ColorSeqNum = ec_832prodassoccolor.ColorSeqNum;
				AssociatedProduct = ec_832prodassoccolor.AssocProdNum;
				InsertedBy = ec_832prodassoccolor.InsertedBy;
				InsertedDateTime = ec_832prodassoccolor.InsertedDateTime;
				LastChangedBy = ec_832prodassoccolor.LastChangedBy;
				LastChangedDateTime = ec_832prodassoccolor.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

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

		public EC_832ProdAssocColor GenerateModel()
		{
			// The lookup uses SeqNum only. ColorSeqNum is simply copied, so a different
			// ColorSeqNum in the JSON changes that field on the existing record rather than
			// creating a new one.
			var ec_832prodassoccolor = EC_832ProdAssocColor.Get(SeqNum);
			if (ec_832prodassoccolor == null)
			{
				ec_832prodassoccolor = new EC_832ProdAssocColor();
			}

			ec_832prodassoccolor.SeqNum = SeqNum;
			ec_832prodassoccolor.ColorSeqNum = ColorSeqNum;
			ec_832prodassoccolor.AssocProdNum = AssociatedProduct;
			ec_832prodassoccolor.InsertedBy = InsertedBy;
			ec_832prodassoccolor.InsertedDateTime = InsertedDateTime;
			ec_832prodassoccolor.LastChangedBy = LastChangedBy;
			ec_832prodassoccolor.LastChangedDateTime = LastChangedDateTime;

			return ec_832prodassoccolor;
		}

		public override string ToString()
		{
			return "EC_832ProdAssocColorJsonModel";
		}

		/// <summary>
		/// Only SeqNum is compared, so models that differ in ColorSeqNum or AssociatedProduct still
		/// count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is Zenlavo.JsonModel.Common.EC_832ProdAssocColorJsonModel) && ((EC_832ProdAssocColorJsonModel)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		public static List<EC_832ProdAssocColorJsonModel> ToJsonModel(List<EC_832ProdAssocColor> models)
		{
			var result = new List<EC_832ProdAssocColorJsonModel>();

			if (models != null)
			{
				foreach (var t in models)
				{
					result.Add(new EC_832ProdAssocColorJsonModel(t));
				}
			}

			return result;
		}
	}
}
