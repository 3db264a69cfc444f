/*
 * Maps the Zenlavo.Model.Common.Recur_AR_CC record to and from a Json.NET shape. The constructor
 * copies every field from a model. GenerateModel loads the stored record by SeqNum, or creates
 * one, and writes back only the non-audit fields. The two Date fields use ZenlavoDateConverter.
 * Equality and hashing key on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class Recur_AR_CCJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor and then sets only the properties present in the
        /// JSON, so anything left out keeps these defaults. Receipt defaults to null, unlike the
        /// other strings, which start empty.
        /// </summary>
        [JsonConstructor]
        private Recur_AR_CCJsonModel()
        {
			SeqNum = 0; 
			RecurSeqNum = 0; 
			HeadSeqNum = 0; 
			TokenSeqNum = 0; 
			Trans_Date = null;
			DateToProcess = null;
			Inv_Num = ""; 
			Inv_Total = 0; 
			ProcessedFlag = false; 
			ResponseSatus = ""; 
			RetrievalReferenceNumber = ""; 
			ResponseMessage = ""; 
			AVSResponseCode = ""; 
			Receipt = null;
			ProcessedZenlavoPayment = false; 
			InsertedBy = ""; 
			InsertedDateTime = null;
			LastChangedBy = ""; 
			LastChangedDateTime = null;

		}

        /// <summary>
        /// A null source still yields an instance, holding the defaults set by this().
        /// </summary>
        public Recur_AR_CCJsonModel(Zenlavo.Model.Common.Recur_AR_CC recur_ar_cc) : this()
        {
            if (recur_ar_cc != null)
            {
				this.SeqNum = recur_ar_cc.SeqNum;
				this.RecurSeqNum = recur_ar_cc.RecurSeqNum;
				this.HeadSeqNum = recur_ar_cc.HeadSeqNum;
				this.TokenSeqNum = recur_ar_cc.TokenSeqNum;
				this.Trans_Date = recur_ar_cc.Trans_Date;
				this.DateToProcess = recur_ar_cc.DateToProcess;
				this.Inv_Num = recur_ar_cc.Inv_Num;
				this.Inv_Total = recur_ar_cc.Inv_Total;
				this.ProcessedFlag = recur_ar_cc.ProcessedFlag;
				this.ResponseSatus = recur_ar_cc.ResponseSatus;
				this.RetrievalReferenceNumber = recur_ar_cc.RetrievalReferenceNumber;
				this.ResponseMessage = recur_ar_cc.ResponseMessage;
				this.AVSResponseCode = recur_ar_cc.AVSResponseCode;
				this.Receipt = recur_ar_cc.Receipt;
				this.ProcessedZenlavoPayment = recur_ar_cc.ProcessedZenlavoPayment;
				this.InsertedBy = recur_ar_cc.InsertedBy;
				this.InsertedDateTime = recur_ar_cc.InsertedDateTime;
				this.LastChangedBy = recur_ar_cc.LastChangedBy;
				this.LastChangedDateTime = recur_ar_cc.LastChangedDateTime;

			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int RecurSeqNum { get; set; }

		[JsonProperty]
		public int HeadSeqNum { get; set; }

		[JsonProperty]
		public int TokenSeqNum { get; set; }

		/// <summary>
		/// The project's Date type needs the custom converter. DateToProcess below uses the same
		/// one.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Date Trans_Date { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Date DateToProcess { get; set; }

		[JsonProperty]
		public string Inv_Num { get; set; }

		[JsonProperty]
		public double Inv_Total { get; set; }

		[JsonProperty]
		public bool ProcessedFlag { get; set; }

		[JsonProperty]
		public string ResponseSatus { get; set; }

		[JsonProperty]
		public string RetrievalReferenceNumber { get; set; }

		[JsonProperty]
		public string ResponseMessage { get; set; }

		[JsonProperty]
		public string AVSResponseCode { get; set; }

		[JsonProperty]
		public string Receipt { get; set; }

		[JsonProperty]
		public bool ProcessedZenlavoPayment { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public Nullable<DateTime> LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.Recur_AR_CC GenerateModel()
        {
            // This looks up the existing record by SeqNum so it is updated in place; if Get
            // returns null, a new model is created.
            Zenlavo.Model.Common.Recur_AR_CC model = Zenlavo.Model.Common.Recur_AR_CC.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.Recur_AR_CC();
            }

			// Assignment stops at ProcessedZenlavoPayment. InsertedBy, InsertedDateTime,
			// LastChangedBy and LastChangedDateTime are not written back, so the returned model
			// keeps the values Get loaded, or a new model's own defaults.
			model.SeqNum = this.SeqNum;
			model.RecurSeqNum = this.RecurSeqNum;
			model.HeadSeqNum = this.HeadSeqNum;
			model.TokenSeqNum = this.TokenSeqNum;
			model.Trans_Date = this.Trans_Date;
			model.DateToProcess = this.DateToProcess;
			model.Inv_Num = this.Inv_Num;
			model.Inv_Total = this.Inv_Total;
			model.ProcessedFlag = this.ProcessedFlag;
			model.ResponseSatus = this.ResponseSatus;
			model.RetrievalReferenceNumber = this.RetrievalReferenceNumber;
			model.ResponseMessage = this.ResponseMessage;
			model.AVSResponseCode = this.AVSResponseCode;
			model.Receipt = this.Receipt;
			model.ProcessedZenlavoPayment = this.ProcessedZenlavoPayment;

			return model;
        }

        public override string ToString()
        {
            return "Recur_AR_CCJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two unsaved instances with SeqNum 0 count as equal.
        /// GetHashCode uses the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is Recur_AR_CCJsonModel)
            {
                return ((Recur_AR_CCJsonModel)obj).SeqNum == this.SeqNum;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

    }
}
