/*
 * Maps a CustBank record to and from JSON. The public constructor and ToJsonModel copy model
 * values out, Newtonsoft fills this object through the private constructor, and GenerateModel
 * copies the values back onto the model that CustBank.Get returns for SeqNum, or onto a new one.
 * CustSeqNum is copied like any other integer: nothing here checks it against another record.
 * SeqNum alone decides the lookup, equality and hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CustBankJsonModel
    {
		#region Json Constructor

        /// <summary>
        /// Keys absent from the JSON keep these defaults: empty strings, zeros, false for PNote and
        /// null timestamps; a null source model gets the same values.
        /// </summary>
        [JsonConstructor]
		private CustBankJsonModel()
        {
			this.SeqNum = 0;
			this.CustSeqNum = 0;
			this.TRNumber = "";
			this.ActNumber = "";
			this.PNote = false;
			this.Type = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
        }
		#endregion
		#region net object to json object

        public CustBankJsonModel(Zenlavo.Model.Common.CustBank custbank)
			: this()
        {
            // A null model leaves every default in place instead of throwing.
            if (custbank != null)
			{
				this.SeqNum = custbank.SeqNum;
				this.CustSeqNum = custbank.CustSeqNum;
				this.TRNumber = custbank.TRNumber;
				this.ActNumber = custbank.ActNumber;
				this.PNote = custbank.PNote;
				this.Type = custbank.Type;
				this.InsertedBy = custbank.InsertedBy;
				this.InsertedDateTime = custbank.InsertedDateTime;
				this.LastChangedBy = custbank.LastChangedBy;
				this.LastChangedDateTime = custbank.LastChangedDateTime;
            }
        }
		#endregion
        #region json property

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int CustSeqNum { get; set; }

        [JsonProperty]
		public string TRNumber { get; set; }

        [JsonProperty]
		public string ActNumber { get; set; }

        [JsonProperty]
		public bool PNote { get; set; }

        [JsonProperty]
		public string Type { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		#region json object to net object

        /// <summary>
        /// Updates the stored record with this SeqNum in place when CustBank.Get finds one, and
        /// otherwise fills a fresh instance; no save call is made here.
        /// </summary>
        public Zenlavo.Model.Common.CustBank GenerateModel()
        {
			var custbankmodel=Zenlavo.Model.Common.CustBank.Get(this.SeqNum);
			if(custbankmodel==null)
			{
				custbankmodel=new Zenlavo.Model.Common.CustBank();
			}
			// All properties, audit fields included, are overwritten, so a payload that omits
			// PNote sets it to false and one that omits ActNumber sets it to an empty string.
			custbankmodel.SeqNum = this.SeqNum;
			custbankmodel.CustSeqNum = this.CustSeqNum;
			custbankmodel.TRNumber = this.TRNumber;
			custbankmodel.ActNumber = this.ActNumber;
			custbankmodel.PNote = this.PNote;
			custbankmodel.Type = this.Type;
			custbankmodel.InsertedBy = this.InsertedBy;
			custbankmodel.InsertedDateTime = this.InsertedDateTime;
			custbankmodel.LastChangedBy = this.LastChangedBy;
			custbankmodel.LastChangedDateTime = this.LastChangedDateTime;
            return custbankmodel;
        }
		#endregion
		
        public override string ToString()
        {
            return "CustBankJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality ignores every field but SeqNum, so two objects with SeqNum 9 and different
            // ActNumber values are equal.
            return obj != null && obj is CustBankJsonModel && ((CustBankJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
		
		#region collection trans

        public static List<CustBankJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CustBank> models)
        {
            var result = new List<CustBankJsonModel>();
            // A null list gives an empty list, and a null element becomes an all-default entry
            // rather than being dropped.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CustBank model in models)
                {
                    result.Add(new CustBankJsonModel(model));
                }
            }
            return result;
        }
		#endregion
    }
}
