/*
 * Moves an APDetail record between a Zenlavo.Model.Common.APDetail and JSON. The public
 * constructor and ToJsonModel copy records out, and Json.NET fills an instance through the private
 * constructor. GenerateModel then writes the values onto the record found by SeqNum, or onto a new
 * one. APSeqNum is carried as a plain int alongside the line's own SeqNum, and equality and
 * hashing look only at SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class APDetailJsonModel
    {
        /// <summary>
        /// JSON members that are absent keep these defaults. Amt becomes 0.0 while GSTAmt stays
        /// null, so a missing tax amount stays distinguishable from a zero one.
        /// </summary>
        [JsonConstructor]
        private APDetailJsonModel()
        {
            this.SeqNum = 0;
            this.APSeqNum = 0;
            this.Act = "";
            this.Sub = 0;
            this.Amt = 0.0;
            this.Store_Loc = 0;
            this.APDetailComment = "";
            this.GSTCodeSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.GSTAmt = null;
        }
        /// <summary>
        /// A null argument leaves the defaults in place, giving SeqNum 0 and Amt 0.0.
        /// </summary>
        public APDetailJsonModel(Zenlavo.Model.Common.APDetail apdetail) : this()
        {
            if (apdetail != null)
            {
                this.SeqNum = apdetail.SeqNum;
                this.APSeqNum = apdetail.APSeqNum;
                this.Act = apdetail.Act;
                this.Sub = apdetail.Sub;
                this.Amt = apdetail.Amt;
                this.Store_Loc = apdetail.Store_Loc;
                this.APDetailComment = apdetail.APDetailComment;
                this.GSTCodeSeqNum = apdetail.GSTCodeSeqNum;
                this.InsertedBy = apdetail.InsertedBy;
                this.InsertedDateTime = apdetail.InsertedDateTime;
                this.LastChangedBy = apdetail.LastChangedBy;
                this.LastChangedDateTime = apdetail.LastChangedDateTime;
                this.GSTAmt = apdetail.GSTAmt;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int APSeqNum { get; set; }
        [JsonProperty]
        public string Act { get; set; }
        [JsonProperty]
        public int Sub { get; set; }
        /// <summary>
        /// Amt is a double, so it holds binary floating point values: a JSON 19.99 is stored as the
        /// nearest double, not as an exact decimal.
        /// </summary>
        [JsonProperty]
        public double Amt { get; set; }
        [JsonProperty]
        public int Store_Loc { get; set; }
        [JsonProperty]
        public string APDetailComment { get; set; }
        [JsonProperty]
        public int GSTCodeSeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// GSTAmt is nullable and copied as is, so null passes from JSON to the record and back
        /// without turning into 0.
        /// </summary>
        [JsonProperty]
        public double? GSTAmt { get; set; }


        public Zenlavo.Model.Common.APDetail GenerateModel()
        {
            // When Get finds a record with this SeqNum, that record is changed and returned.
            // Otherwise a new record gets every field, SeqNum included, from this instance.
            Zenlavo.Model.Common.APDetail apdetail = Zenlavo.Model.Common.APDetail.Get(SeqNum);
            if (apdetail == null)
            {
                apdetail = new Zenlavo.Model.Common.APDetail();
            }
            apdetail.SeqNum = this.SeqNum;
            apdetail.APSeqNum = this.APSeqNum;
            apdetail.Act = this.Act;
            apdetail.Sub = this.Sub;
            apdetail.Amt = this.Amt;
            apdetail.Store_Loc = this.Store_Loc;
            apdetail.APDetailComment = this.APDetailComment;
            apdetail.GSTCodeSeqNum = this.GSTCodeSeqNum;
            apdetail.InsertedBy = this.InsertedBy;
            apdetail.InsertedDateTime = this.InsertedDateTime;
            apdetail.LastChangedBy = this.LastChangedBy;
            apdetail.LastChangedDateTime = this.LastChangedDateTime;
            apdetail.GSTAmt = this.GSTAmt;
            return apdetail;
        }

        public override string ToString()
        {
            return "APDetailJsonModel";
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is APDetailJsonModel))
                return false;
            // Two instances with the same SeqNum are equal even when their Amt or Act differ.
            return ((APDetailJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		public static List<APDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.APDetail> models)
		{
			List<APDetailJsonModel> jsonModels = new List<APDetailJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.APDetail model in models)
                {
                    // A null element in models becomes a default instance rather than causing an
                    // exception.
                    jsonModels.Add(new APDetailJsonModel(model));
                }
            }
            return jsonModels;
		}
    }
}
