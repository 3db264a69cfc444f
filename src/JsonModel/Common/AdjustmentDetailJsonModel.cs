/*
 * Converts an AdjustmentDetail object to and from a Newtonsoft.Json shape holding its key, three
 * optional integer links, Pr_Code and the audit fields. The public constructor and ToJsonModel
 * copy the fields outward. GenerateModel writes them onto the object AdjustmentDetail.Get returns
 * for SeqNum, or onto a new AdjustmentDetail when Get returns null. The private constructor gives
 * Newtonsoft its defaults, and equality uses SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Json model for AdjustmentDetail
    /// </summary>
    [JsonObject]
    public class AdjustmentDetailJsonModel
    {
        /// <summary>
        /// Json constructor 
        /// </summary>
        [JsonConstructor]
        private AdjustmentDetailJsonModel()
        {
            this.SeqNum = 0;
            // The three link fields are nullable ints that start null rather than 0. This keeps an
            // absent link distinct from a link to SeqNum 0 through the round trip.
            this.OriginalSeqNum = null;
            this.TransferSeqNum = null;
            this.AdjustmentID = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            // Pr_Code starts as an empty string, not null.
            this.Pr_Code = "";
        }
		/// <summary>
		/// Convert model to Json Model
		/// </summary>
		/// <param name="adjustmentdetail">Model</param>
		public AdjustmentDetailJsonModel(Model.Common.AdjustmentDetail adjustmentdetail)
            : this()
        {
            // A null adjustmentdetail yields the defaults already set by the chained this() call.
            if (adjustmentdetail != null)
            {
                // Every property is copied under the same name, and null links stay null.
                this.SeqNum = adjustmentdetail.SeqNum;
                this.OriginalSeqNum = adjustmentdetail.OriginalSeqNum;
                this.TransferSeqNum = adjustmentdetail.TransferSeqNum;
                this.AdjustmentID = adjustmentdetail.AdjustmentID;
                this.InsertedBy = adjustmentdetail.InsertedBy;
                this.InsertedDateTime = adjustmentdetail.InsertedDateTime;
                this.LastChangedBy = adjustmentdetail.LastChangedBy;
                this.LastChangedDateTime = adjustmentdetail.LastChangedDateTime;
                this.Pr_Code = adjustmentdetail.Pr_Code;
			}
		}

        /// <summary>
        /// Unique ID of table
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// SeqNum of original adjustment
        /// </summary>
        [JsonProperty]
        public int? OriginalSeqNum { get; set; }

        /// <summary>
        /// Transfer SeqNum
        /// </summary>
        [JsonProperty]
        public int? TransferSeqNum { get; set; }

        /// <summary>
        /// AdjustmentID
        /// </summary>
        [JsonProperty]
        public int? AdjustmentID { get; set; }

        /// <summary>
        /// Inserted By User
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// LastChanged By User
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// LastChanged DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Pr_Code
        /// </summary>
        [JsonProperty]
        public String Pr_Code { get; set; }

		/// <summary>
		/// Convert Json Model to AdjustmentDetail
		/// </summary>
		/// <returns></returns>
		public Model.Common.AdjustmentDetail GenerateModel()
        {
			// The lookup key is SeqNum. When the JSON omits SeqNum, the lookup uses 0.
			Model.Common.AdjustmentDetail result = Model.Common.AdjustmentDetail.Get(this.SeqNum);
            if (result == null)
            {
                // Used when Get returns null, so the method does not return null.
                result = new Model.Common.AdjustmentDetail();
            }

            // All fields are overwritten. A link the JSON omits is written as null, which clears
            // any link the fetched object held.
            result.SeqNum = this.SeqNum;
            result.OriginalSeqNum = this.OriginalSeqNum;
            result.TransferSeqNum = this.TransferSeqNum;
            result.AdjustmentID = this.AdjustmentID;
            result.InsertedBy = this.InsertedBy;
            result.InsertedDateTime = this.InsertedDateTime;
            result.LastChangedBy = this.LastChangedBy;
            result.LastChangedDateTime = this.LastChangedDateTime;
            result.Pr_Code = this.Pr_Code;

            return result;
		}

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "AdjustmentDetailJsonModel";
        }

        /// <summary>
        /// Equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Two models with the same SeqNum are equal, even when their links differ.
            return obj != null && obj is AdjustmentDetailJsonModel && ((AdjustmentDetailJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// Convert Models to Json Models
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<AdjustmentDetailJsonModel> ToJsonModel(List<Model.Common.AdjustmentDetail> models)
        {
            // A null input gives an empty list, and null elements become default models.
            List<AdjustmentDetailJsonModel> result = new List<AdjustmentDetailJsonModel>();
            if (models != null)
            {
                foreach(Model.Common.AdjustmentDetail model in models)
                {
					result.Add(new AdjustmentDetailJsonModel(model));
				}
            }
            return result;
        }

    }
}
