/*
 * Maps a ProdS3 record to and from JSON. The public constructor and ToJsonModel convert domain
 * objects, and Json.NET creates instances through the private constructor. GenerateModel pushes
 * the values onto the ProdS3 that ProdS3.Get returns for SeqNum, or onto a new ProdS3 when none
 * comes back. SeqNum is the sole basis for Equals and GetHashCode.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProdS3JsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Prod_Code { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string ProdSpec3 { get; set; }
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
		/// Json.NET uses this constructor through the JsonConstructor attribute. Any property
		/// absent from the JSON keeps its default here: 0, empty text or a null timestamp.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProdS3JsonModel()
		{
			this.SeqNum = 0;
			this.Prod_Code = "";
			this.ProdSpec3 = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// Copies all seven values as they are when prods3 is not null; a null source yields the
		/// defaults with SeqNum 0.
		/// </summary>
		public ProdS3JsonModel(ProdS3 prods3): this()
		{
			if (prods3 != null)
			{
				this.SeqNum = prods3.SeqNum;
				this.Prod_Code = prods3.Prod_Code;
				this.ProdSpec3 = prods3.ProdSpec3;
				this.InsertedBy = prods3.InsertedBy;
				this.InsertedDateTime = prods3.InsertedDateTime;
				this.LastChangedBy = prods3.LastChangedBy;
				this.LastChangedDateTime = prods3.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// The existing object for SeqNum is preferred, and a fresh ProdS3 is created only when Get
		/// returns null. Each property below replaces whatever the object held.
		/// </summary>
		public ProdS3 GenerateModel()
		{
			ProdS3 prods3 = Zenlavo.Model.Common.ProdS3.Get(this.SeqNum);
			if (prods3 == null)
			{
				prods3 = new ProdS3();
			}
			prods3.SeqNum = this.SeqNum;
			prods3.Prod_Code = this.Prod_Code;
			prods3.ProdSpec3 = this.ProdSpec3;
			prods3.InsertedBy = this.InsertedBy;
			prods3.InsertedDateTime = this.InsertedDateTime;
			prods3.LastChangedBy = this.LastChangedBy;
			prods3.LastChangedDateTime = this.LastChangedDateTime;
			return prods3;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProdS3JsonModel";
		}

		/// <summary>
		/// Only SeqNum decides equality: models with SeqNum 9 match even when ProdSpec3 differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProdS3JsonModel) && ((ProdS3JsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// An empty list comes back for null input, and a defaulted entry for each null element.
		/// </summary>
		public static List<ProdS3JsonModel> ToJsonModel(List<ProdS3> models)
		{
			List<ProdS3JsonModel> jsonModels = new List<ProdS3JsonModel>();
			if (models != null)
			{
				foreach (ProdS3 model in models)
				{
					jsonModels.Add(new ProdS3JsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
