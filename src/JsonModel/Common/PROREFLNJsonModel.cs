/*
 * Converts between the Zenlavo.Model.Common.PROREFLN record and a flat Json.NET shape, copying
 * each field unchanged in both directions. A model goes in through the public constructor or the
 * static ToJsonModel helper. GenerateModel turns the JSON back into a model, reusing the stored
 * record with the same SeqNum when Get finds one. SeqNum alone decides equality and the hash code.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PROREFLNJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor and then sets only the properties present in the
        /// JSON, so any property the JSON leaves out keeps these defaults: empty strings rather
        /// than null, zero numbers and null timestamps.
        /// </summary>
        [JsonConstructor]
        private PROREFLNJsonModel()
        {
			Inv_Num = ""; 
			Line_Num = 0; 
			Pr_Code = 0; 
			RetailPrice = 0; 
			MemberPrice = 0; 
			MemberPriceCalc = ""; 
			ClientPrice = 0; 
			Base = 0; 
			BaseCalc = ""; 
			Percent_ = 0; 
			PercentCalc = ""; 
			Referral = 0; 
			Qty = 0; 
			SeqNum = 0; 
			InsertedBy = ""; 
			InsertedDateTime = null;
			LastChangedBy = ""; 
			LastChangedDateTime = null;

		}

        /// <summary>
        /// Because this chains to this(), a null source still gives a usable instance holding the
        /// defaults, including SeqNum 0.
        /// </summary>
        public PROREFLNJsonModel(Zenlavo.Model.Common.PROREFLN prorefln) : this()
        {
            if (prorefln != null)
            {
				this.Inv_Num = prorefln.Inv_Num;
				this.Line_Num = prorefln.Line_Num;
				this.Pr_Code = prorefln.Pr_Code;
				this.RetailPrice = prorefln.RetailPrice;
				this.MemberPrice = prorefln.MemberPrice;
				this.MemberPriceCalc = prorefln.MemberPriceCalc;
				this.ClientPrice = prorefln.ClientPrice;
				this.Base = prorefln.Base;
				this.BaseCalc = prorefln.BaseCalc;
				this.Percent_ = prorefln.Percent_;
				this.PercentCalc = prorefln.PercentCalc;
				this.Referral = prorefln.Referral;
				this.Qty = prorefln.Qty;
				this.SeqNum = prorefln.SeqNum;
				this.InsertedBy = prorefln.InsertedBy;
				this.InsertedDateTime = prorefln.InsertedDateTime;
				this.LastChangedBy = prorefln.LastChangedBy;
				this.LastChangedDateTime = prorefln.LastChangedDateTime;

			}
		}

		[JsonProperty]
		public string Inv_Num { get; set; }

		[JsonProperty]
		public int Line_Num { get; set; }

		[JsonProperty]
		public byte Pr_Code { get; set; }

		[JsonProperty]
		public double RetailPrice { get; set; }

		[JsonProperty]
		public double MemberPrice { get; set; }

		[JsonProperty]
		public string MemberPriceCalc { get; set; }

		[JsonProperty]
		public double ClientPrice { get; set; }

		[JsonProperty]
		public double Base { get; set; }

		[JsonProperty]
		public string BaseCalc { get; set; }

		[JsonProperty]
		public double Percent_ { get; set; }

		[JsonProperty]
		public string PercentCalc { get; set; }

		[JsonProperty]
		public double Referral { get; set; }

		[JsonProperty]
		public double Qty { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.PROREFLN GenerateModel()
        {
            // The record is looked up by SeqNum so an existing row is updated in place; if Get
            // returns null, a new model is built instead. Either way every field, SeqNum and the
            // audit fields included, is then overwritten from this instance.
            Zenlavo.Model.Common.PROREFLN model = Zenlavo.Model.Common.PROREFLN.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.PROREFLN();
            }

			model.Inv_Num = this.Inv_Num;
			model.Line_Num = this.Line_Num;
			model.Pr_Code = this.Pr_Code;
			model.RetailPrice = this.RetailPrice;
			model.MemberPrice = this.MemberPrice;
			model.MemberPriceCalc = this.MemberPriceCalc;
			model.ClientPrice = this.ClientPrice;
			model.Base = this.Base;
			model.BaseCalc = this.BaseCalc;
			model.Percent_ = this.Percent_;
			model.PercentCalc = this.PercentCalc;
			model.Referral = this.Referral;
			model.Qty = this.Qty;
			model.SeqNum = this.SeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

			return model;
        }

        public override string ToString()
        {
            return "PROREFLNJsonModel";
        }

        /// <summary>
        /// Identity rests on SeqNum only, so two instances that both have SeqNum 0, such as ones
        /// built from null, compare equal. GetHashCode uses the same key so hash-based collections
        /// agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is PROREFLNJsonModel)
            {
                return ((PROREFLNJsonModel)obj).SeqNum == this.SeqNum;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list. A null element is not skipped: it becomes an entry
        /// holding the constructor defaults.
        /// </summary>
        public static List<PROREFLNJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PROREFLN> models)
        {
            List<PROREFLNJsonModel> jsonModels = new List<PROREFLNJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.PROREFLN model in models)
                {
                    jsonModels.Add(new PROREFLNJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
