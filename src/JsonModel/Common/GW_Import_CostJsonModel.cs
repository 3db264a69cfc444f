/*
 * Converts GW_Import_Cost records to and from a JSON-ready shape. The public constructor copies a
 * model's fields out, and Newtonsoft.Json builds instances through the private constructor when
 * reading. GenerateModel writes the fields back onto the record Get returns for SeqNum, or onto a
 * new one. ToJsonModel handles lists, and Equals and GetHashCode treat SeqNum as the only
 * identity.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common {
	[JsonObject]
	public class GW_Import_CostJsonModel {

		/// <summary>
		/// Gives Newtonsoft.Json a starting point where strings are "", Cost and MinQty are 0 and
		/// both dates are null. JSON properties then overwrite only what the text contains.
		/// </summary>
		[JsonConstructor]
		private GW_Import_CostJsonModel() : base() {
			this.SeqNum=0;
			this.ProdSeqNum=0;
			this.CostType="";
			this.Cost=0;
			this.MinQty=0;
			this.StartDate=null;
			this.EndDate=null;
			this.InsertedBy="";
			this.InsertedDateTime=null;
			this.LastChangedBy="";
			this.LastChangedDateTime=null;
		}

		/// <summary>
		/// A null argument leaves the defaults from the private constructor in place instead of
		/// throwing.
		/// </summary>
		public GW_Import_CostJsonModel( Zenlavo.Model.Common.GW_Import_Cost gw_import_cost ) : this() {
			if (gw_import_cost!=null) {
				this.SeqNum=gw_import_cost.SeqNum;
				this.ProdSeqNum=gw_import_cost.ProdSeqNum;
				this.CostType=gw_import_cost.CostType;
				this.Cost=gw_import_cost.Cost;
				this.MinQty=gw_import_cost.MinQty;
				this.StartDate=gw_import_cost.StartDate;
				this.EndDate=gw_import_cost.EndDate;
				this.InsertedBy=gw_import_cost.InsertedBy;
				this.InsertedDateTime=gw_import_cost.InsertedDateTime;
				this.LastChangedBy=gw_import_cost.LastChangedBy;
				this.LastChangedDateTime=gw_import_cost.LastChangedDateTime;
			}
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int ProdSeqNum { get; set; }

		[JsonProperty]
		public string CostType { get; set; }

		/// <summary>
		/// Cost and MinQty are doubles, so a fractional minimum quantity such as 2.5 is carried
		/// through unchanged.
		/// </summary>
		[JsonProperty]
		public double Cost { get; set; }

		[JsonProperty]
		public double MinQty { get; set; }

		/// <summary>
		/// Both dates go through ZenlavoDateConverter; null means the date is not set.
		/// </summary>
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date StartDate { get; set; }

		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date EndDate { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		public Zenlavo.Model.Common.GW_Import_Cost GenerateModel() {
			Zenlavo.Model.Common.GW_Import_Cost model = Zenlavo.Model.Common.GW_Import_Cost.Get( this.SeqNum );

			if (model==null) {
				model=new Zenlavo.Model.Common.GW_Import_Cost();
			}

			// Each field is replaced outright, so an EndDate left out of the JSON becomes null on
			// the found record even if it held a date before.
			model.SeqNum=this.SeqNum;
			model.ProdSeqNum=this.ProdSeqNum;
			model.CostType=this.CostType;
			model.Cost=this.Cost;
			model.MinQty=this.MinQty;
			model.StartDate=this.StartDate;
			model.EndDate=this.EndDate;
			model.InsertedBy=this.InsertedBy;
			model.InsertedDateTime=this.InsertedDateTime;
			model.LastChangedBy=this.LastChangedBy;
			model.LastChangedDateTime=this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "GW_Import_CostJsonModel";
		}

		/// <summary>
		/// Identity is SeqNum alone: two costs with SeqNum 3 are equal even when Cost differs, and
		/// GetHashCode matches this by hashing the same value.
		/// </summary>
		public override bool Equals(object obj) {
			return obj!=null&&obj is GW_Import_CostJsonModel&&((GW_Import_CostJsonModel)obj).SeqNum==this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for null input and one wrapped item per entry, in order; a null
		/// entry turns into a default instance.
		/// </summary>
		public static List<GW_Import_CostJsonModel> ToJsonModel( List<Zenlavo.Model.Common.GW_Import_Cost> models ) {
			List<GW_Import_CostJsonModel> list = new List<GW_Import_CostJsonModel>();
			if (models!=null) {
				foreach (Zenlavo.Model.Common.GW_Import_Cost model in models) {
					list.Add( new GW_Import_CostJsonModel( model ) );
				}
			}
			return list;
		}
	}
}
