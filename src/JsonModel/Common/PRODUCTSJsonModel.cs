/*
 * Carries one PRODUCTS record across JSON in both directions. The public constructor and
 * ToJsonModel copy domain objects into this shape for serialization. Json.NET rebuilds instances
 * through the private constructor, and GenerateModel turns the result back into a PRODUCTS,
 * reusing the object PRODUCTS.Get returns for the same SEQNUM. Equality and hashing rest on SEQNUM
 * alone.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class PRODUCTSJsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SEQNUM { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int? LASTRUNDATE { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int? LASTRUNTIME { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string MAINTENANCETYPE { get; set; }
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
		/// Json.NET uses this constructor because of the JsonConstructor attribute, then sets only
		/// the properties present in the JSON, so anything missing keeps these defaults: null for
		/// the run fields and MAINTENANCETYPE, empty strings for the audit names.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private PRODUCTSJsonModel()
		{
			this.SEQNUM = 0;
			this.LASTRUNDATE = null;
			this.LASTRUNTIME = null;
			this.MAINTENANCETYPE = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null source keeps every default; otherwise all eight values are copied as they are, so
		/// a null audit name on the source stays null here.
		/// </summary>
		public PRODUCTSJsonModel(PRODUCTS products): this()
		{
			if (products != null)
			{
				this.SEQNUM = products.SEQNUM;
				this.LASTRUNDATE = products.LASTRUNDATE;
				this.LASTRUNTIME = products.LASTRUNTIME;
				this.MAINTENANCETYPE = products.MAINTENANCETYPE;
				this.InsertedBy = products.InsertedBy;
				this.InsertedDateTime = products.InsertedDateTime;
				this.LastChangedBy = products.LastChangedBy;
				this.LastChangedDateTime = products.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// Reuses the PRODUCTS that Get returns for SEQNUM and creates one only when Get returns
		/// null, then overwrites all eight properties from this model.
		/// </summary>
		public PRODUCTS GenerateModel()
		{
			PRODUCTS products = Zenlavo.Model.Common.PRODUCTS.Get(this.SEQNUM);
			if (products == null)
			{
				products = new PRODUCTS();
			}
			products.SEQNUM = this.SEQNUM;
			products.LASTRUNDATE = this.LASTRUNDATE;
			products.LASTRUNTIME = this.LASTRUNTIME;
			products.MAINTENANCETYPE = this.MAINTENANCETYPE;
			products.InsertedBy = this.InsertedBy;
			products.InsertedDateTime = this.InsertedDateTime;
			products.LastChangedBy = this.LastChangedBy;
			products.LastChangedDateTime = this.LastChangedDateTime;
			return products;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "PRODUCTSJsonModel";
		}

		/// <summary>
		/// Only SEQNUM counts: two models with SEQNUM 7 are equal whatever their other fields hold.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is PRODUCTSJsonModel) && ((PRODUCTSJsonModel)obj).SEQNUM == this.SEQNUM);
		}

		public override int GetHashCode()
		{
			return this.SEQNUM.GetHashCode();
		}

		public static List<PRODUCTSJsonModel> ToJsonModel(List<PRODUCTS> models)
		{
			List<PRODUCTSJsonModel> jsonModels = new List<PRODUCTSJsonModel>();
			if (models != null)
			{
				foreach (PRODUCTS model in models)
				{
					jsonModels.Add(new PRODUCTSJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
