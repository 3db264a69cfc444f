/*
 * Carries GW_Import_Color records to and from JSON. The public constructor copies a model's fields
 * out for Newtonsoft.Json to write. When reading, Newtonsoft.Json builds instances through the
 * private constructor. GenerateModel then writes the fields back onto the record found for SeqNum.
 * ToJsonModel wraps whole lists, and equality and hashing rest on SeqNum alone.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common {
	[JsonObject]
	public class GW_Import_ColorJsonModel {

		/// <summary>
		/// Newtonsoft.Json builds instances here and then sets only the properties found in the
		/// JSON text. So a field missing from the JSON stays "" or 0 rather than null, and the
		/// public constructor runs this first for the same defaults.
		/// </summary>
		[JsonConstructor]
		private GW_Import_ColorJsonModel() : base() {
			this.SeqNum=0;
			this.ProdSeqNum=0;
			this.Color="";
			this.PrivateColor="";
			this.ColorNum="";
			this.PrivColorNum="";
			this.ColorType="";
			this.SKU="";
			this.Manf_SKU="";
			this.UPC="";
			this.ECColorID="";
			this.InActiveDate=null;
			this.PricelistSeqNum=0;
			this.Match=0;
			this.IsEC=0;
			this.InsertedBy="";
			this.InsertedDateTime=null;
			this.LastChangedBy="";
			this.LastChangedDateTime=null;
		}

		/// <summary>
		/// A null argument is allowed: the copy is skipped and the defaults remain, giving an empty
		/// record with SeqNum 0.
		/// </summary>
		public GW_Import_ColorJsonModel( Zenlavo.Model.Common.GW_Import_Color gw_import_color ) : this() {
			if (gw_import_color!=null) {
				this.SeqNum=gw_import_color.SeqNum;
				this.ProdSeqNum=gw_import_color.ProdSeqNum;
				this.Color=gw_import_color.Color;
				this.PrivateColor=gw_import_color.PrivateColor;
				this.ColorNum=gw_import_color.ColorNum;
				this.PrivColorNum=gw_import_color.PrivColorNum;
				this.ColorType=gw_import_color.ColorType;
				this.SKU=gw_import_color.SKU;
				this.Manf_SKU=gw_import_color.Manf_SKU;
				this.UPC=gw_import_color.UPC;
				this.ECColorID=gw_import_color.ECColorID;
				this.InActiveDate=gw_import_color.InActiveDate;
				this.PricelistSeqNum=gw_import_color.PricelistSeqNum;
				this.Match=gw_import_color.Match;
				this.IsEC=gw_import_color.IsEC;
				this.InsertedBy=gw_import_color.InsertedBy;
				this.InsertedDateTime=gw_import_color.InsertedDateTime;
				this.LastChangedBy=gw_import_color.LastChangedBy;
				this.LastChangedDateTime=gw_import_color.LastChangedDateTime;
			}
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ProdSeqNum { get; set; }

		[JsonProperty]
		public string Color { get; set; }

		[JsonProperty]
		public string PrivateColor { get; set; }

		[JsonProperty]
		public string ColorNum { get; set; }

		[JsonProperty]
		public string PrivColorNum { get; set; }

		[JsonProperty]
		public string ColorType { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string Manf_SKU { get; set; }

		[JsonProperty]
		public string UPC { get; set; }

		[JsonProperty]
		public string ECColorID { get; set; }

		/// <summary>
		/// Date is not a type Newtonsoft.Json handles on its own, so ZenlavoDateConverter reads
		/// and writes it; a null InActiveDate is the default.
		/// </summary>
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date InActiveDate { get; set; }

		[JsonProperty]
		public int PricelistSeqNum { get; set; }

		[JsonProperty]
		public int Match { get; set; }

		[JsonProperty]
		public int IsEC { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		/// <summary>
		/// Returns the record Get finds for this SeqNum, or a new one when Get returns null, after
		/// writing this object's fields over it.
		/// </summary>
		public Zenlavo.Model.Common.GW_Import_Color GenerateModel() {
			Zenlavo.Model.Common.GW_Import_Color model = Zenlavo.Model.Common.GW_Import_Color.Get( this.SeqNum );

			if (model==null) {
				model=new Zenlavo.Model.Common.GW_Import_Color();
			}

			// Fields are overwritten, not merged: a property that was absent from the JSON arrives
			// as "", 0 or null and replaces what the found record held.
			model.SeqNum=this.SeqNum;
			model.ProdSeqNum=this.ProdSeqNum;
			model.Color=this.Color;
			model.PrivateColor=this.PrivateColor;
			model.ColorNum=this.ColorNum;
			model.PrivColorNum=this.PrivColorNum;
			model.ColorType=this.ColorType;
			model.SKU=this.SKU;
			model.Manf_SKU=this.Manf_SKU;
			model.UPC=this.UPC;
			model.ECColorID=this.ECColorID;
			model.InActiveDate=this.InActiveDate;
			model.PricelistSeqNum=this.PricelistSeqNum;
			model.Match=this.Match;
			model.IsEC=this.IsEC;
			model.InsertedBy=this.InsertedBy;
			model.InsertedDateTime=this.InsertedDateTime;
			model.LastChangedBy=this.LastChangedBy;
			model.LastChangedDateTime=this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "GW_Import_ColorJsonModel";
		}

		/// <summary>
		/// Two instances are equal when SeqNum matches, whatever the other fields hold; for
		/// example, two records with SeqNum 7 but different Color compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			return obj!=null&&obj is GW_Import_ColorJsonModel&&((GW_Import_ColorJsonModel)obj).SeqNum==this.SeqNum;
		}

		/// <summary>
		/// Hashes the same key Equals compares, so equal instances fall into the same HashSet or
		/// Dictionary bucket.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list, not null. A null entry becomes a default instance, and
		/// the input order is kept.
		/// </summary>
		public static List<GW_Import_ColorJsonModel> ToJsonModel( List<Zenlavo.Model.Common.GW_Import_Color> models ) {
			List<GW_Import_ColorJsonModel> list = new List<GW_Import_ColorJsonModel>();
			if (models!=null) {
				foreach (Zenlavo.Model.Common.GW_Import_Color model in models) {
					list.Add( new GW_Import_ColorJsonModel( model ) );
				}
			}
			return list;
		}
	}
}
