/*
 * Moves a ProdS2 record between its domain class and JSON. Domain objects come in through the
 * public constructor or ToJsonModel, and Json.NET creates instances with the private constructor.
 * GenerateModel writes the values back onto the ProdS2 that ProdS2.Get returns for SeqNum, or onto
 * a new one. Equality and hashing depend on SeqNum only.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProdS2JsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Prod_Code { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string ProdSpec2 { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string InsertedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? InsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string LastChangedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion Properties

		#region Constructors
		/// <summary>
		/// Because of the JsonConstructor attribute, Json.NET builds through here, and any property
		/// missing from the JSON stays at 0, an empty string or a null timestamp.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProdS2JsonModel()
		{
			this.SeqNum = 0;
			this.Prod_Code = "";
			this.ProdSpec2 = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null prods2 leaves the defaults untouched; otherwise all seven values are copied
		/// directly, so null strings on the source remain null.
		/// </summary>
		public ProdS2JsonModel(ProdS2 prods2): this()
		{
			if (prods2 != null)
			{
				this.SeqNum = prods2.SeqNum;
				this.Prod_Code = prods2.Prod_Code;
				this.ProdSpec2 = prods2.ProdSpec2;
				this.InsertedBy = prods2.InsertedBy;
				this.InsertedDateTime = prods2.InsertedDateTime;
				this.LastChangedBy = prods2.LastChangedBy;
				this.LastChangedDateTime = prods2.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// Calls Get with SeqNum before assigning anything, so a found object is updated in place.
		/// A new ProdS2 is made only when Get returns null.
		/// </summary>
		public ProdS2 GenerateModel()
		{
			ProdS2 prods2 = Zenlavo.Model.Common.ProdS2.Get(this.SeqNum);
			if (prods2 == null)
			{
				prods2 = new ProdS2();
			}
			prods2.SeqNum = this.SeqNum;
			prods2.Prod_Code = this.Prod_Code;
			prods2.ProdSpec2 = this.ProdSpec2;
			prods2.InsertedBy = this.InsertedBy;
			prods2.InsertedDateTime = this.InsertedDateTime;
			prods2.LastChangedBy = this.LastChangedBy;
			prods2.LastChangedDateTime = this.LastChangedDateTime;
			return prods2;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProdS2JsonModel";
		}

		/// <summary>
		/// Equality uses SeqNum alone; two default models, each with SeqNum 0, compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProdS2JsonModel) && ((ProdS2JsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null input list gives back an empty list, and a null element gives a defaulted model.
		/// </summary>
		public static List<ProdS2JsonModel> ToJsonModel(List<ProdS2> models)
		{
			List<ProdS2JsonModel> jsonModels = new List<ProdS2JsonModel>();
			if (models != null)
			{
				foreach (ProdS2 model in models)
				{
					jsonModels.Add(new ProdS2JsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
