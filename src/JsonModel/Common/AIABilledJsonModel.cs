using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Json model for AIABilled
    /// </summary>
    [JsonObject]
    public class AIABilledJsonModel
    {
        /// <summary>
        /// Json constructor 
        /// </summary>
        [JsonConstructor]
        private AIABilledJsonModel()
        {
            // Json.NET deserializes through this constructor; BILLINGGROUPNUMBER defaults to null
            // while both sequence numbers default to zero.
            this.HEADERSEQNUM = 0;
            this.AIASEQNUM = 0;
            this.BILLINGGROUPNUMBER = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
		/// <summary>
		/// Convert model to Json Model
		/// </summary>
		/// <param name="aiabilled">Model</param>
		public AIABilledJsonModel(Model.Common.AIABilled aiabilled)
            : this()
        {
            // A null source keeps the defaults with no exception.
            if (aiabilled != null)
            {
                this.HEADERSEQNUM = aiabilled.HEADERSEQNUM;
                this.AIASEQNUM = aiabilled.AIASEQNUM;
                this.BILLINGGROUPNUMBER = aiabilled.BILLINGGROUPNUMBER;
                this.InsertedBy = aiabilled.InsertedBy;
                this.InsertedDateTime = aiabilled.InsertedDateTime;
                this.LastChangedBy = aiabilled.LastChangedBy;
                this.LastChangedDateTime = aiabilled.LastChangedDateTime;
			}
		}

        /// <summary>
        /// Table Id number
        /// </summary>
        [JsonProperty]
        public int HEADERSEQNUM { get; set; }

        /// <summary>
        /// AIASeqNum
        /// </summary>
        [JsonProperty]
        public int AIASEQNUM { get; set; }

        /// <summary>
        /// Billing Group Number
        /// </summary>
        [JsonProperty]
        public int? BILLINGGROUPNUMBER { get; set; }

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
		/// Convert Json Model to AIABilled
		/// </summary>
		/// <returns></returns>
		public Model.Common.AIABilled GenerateModel()
        {
			// The stored row is found by HEADERSEQNUM alone, so AIASEQNUM plays no part in
			// deciding whether an existing row is updated.
			Model.Common.AIABilled result = Model.Common.AIABilled.Get(this.HEADERSEQNUM);
            if (result == null)
            {
                result = new Model.Common.AIABilled();
            }

            // AIASEQNUM and the rest are overwritten on whichever row matched HEADERSEQNUM.
            result.HEADERSEQNUM = this.HEADERSEQNUM;
            result.AIASEQNUM = this.AIASEQNUM;
            result.BILLINGGROUPNUMBER = this.BILLINGGROUPNUMBER;
            result.InsertedBy = this.InsertedBy;
            result.InsertedDateTime = this.InsertedDateTime;
            result.LastChangedBy = this.LastChangedBy;
            result.LastChangedDateTime = this.LastChangedDateTime;

            return result;
		}

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "AIABilledJsonModel";
        }

        /// <summary>
        /// Equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality and hashing use HEADERSEQNUM only, so two links that differ only in
            // AIASEQNUM compare equal.
            return obj != null && obj is AIABilledJsonModel && ((AIABilledJsonModel)obj).HEADERSEQNUM == this.HEADERSEQNUM;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.HEADERSEQNUM.GetHashCode();
        }

		/// <summary>
		/// Convert Models to Json Models
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<AIABilledJsonModel> ToJsonModel(List<Model.Common.AIABilled> models)
        {
            // Returns an empty list, never null, when models is null.
            List<AIABilledJsonModel> result = new List<AIABilledJsonModel>();
            if (models != null)
            {
                foreach(Model.Common.AIABilled model in models)
                {
					result.Add(new AIABilledJsonModel(model));
				}
            }
            return result;
        }

    }
}
