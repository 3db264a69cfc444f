/*
 * Carries one ProdS1 record across JSON. The public constructor and ToJsonModel build it from
 * domain objects, and Json.NET builds it through the private constructor. GenerateModel copies it
 * back onto the ProdS1 that ProdS1.Get returns for SeqNum, or onto a new one. Identity for Equals
 * and GetHashCode is SeqNum alone.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProdS1JsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Prod_Code { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string ProdSpec1 { get; set; }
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
		/// Json.NET enters here through the JsonConstructor attribute, and properties missing from
		/// the JSON keep these defaults: 0, empty strings and null timestamps.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProdS1JsonModel()
		{
			this.SeqNum = 0;
			this.Prod_Code = "";
			this.ProdSpec1 = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// With a null prods1 every default stays; otherwise all seven values are copied, nulls
		/// included.
		/// </summary>
		public ProdS1JsonModel(ProdS1 prods1): this()
		{
			if (prods1 != null)
			{
				this.SeqNum = prods1.SeqNum;
				this.Prod_Code = prods1.Prod_Code;
				this.ProdSpec1 = prods1.ProdSpec1;
				this.InsertedBy = prods1.InsertedBy;
				this.InsertedDateTime = prods1.InsertedDateTime;
				this.LastChangedBy = prods1.LastChangedBy;
				this.LastChangedDateTime = prods1.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// Existing objects from Get are updated in place; a new ProdS1 is made only when Get
		/// returns null, and every property below is then overwritten.
		/// </summary>
		public ProdS1 GenerateModel()
		{
			ProdS1 prods1 = Zenlavo.Model.Common.ProdS1.Get(this.SeqNum);
			if (prods1 == null)
			{
				prods1 = new ProdS1();
			}
			prods1.SeqNum = this.SeqNum;
			prods1.Prod_Code = this.Prod_Code;
			prods1.ProdSpec1 = this.ProdSpec1;
			prods1.InsertedBy = this.InsertedBy;
			prods1.InsertedDateTime = this.InsertedDateTime;
			prods1.LastChangedBy = this.LastChangedBy;
			prods1.LastChangedDateTime = this.LastChangedDateTime;
			return prods1;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProdS1JsonModel";
		}

		/// <summary>
		/// Equality looks only at SeqNum, so models with SeqNum 4 are equal even with different
		/// Prod_Code values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProdS1JsonModel) && ((ProdS1JsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for a null input, and a defaulted entry for each null element.
		/// </summary>
		public static List<ProdS1JsonModel> ToJsonModel(List<ProdS1> models)
		{
			List<ProdS1JsonModel> jsonModels = new List<ProdS1JsonModel>();
			if (models != null)
			{
				foreach (ProdS1 model in models)
				{
					jsonModels.Add(new ProdS1JsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
