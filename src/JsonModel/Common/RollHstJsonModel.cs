/*
 * Converts a RollHst record to and from a Newtonsoft.Json object, giving the model's short field
 * names longer JSON names, such as Del_Date to DeliveryDate, Inv_Num to InvoiceNumber and Amt_Used
 * to AmountUsed. The model's Status becomes the RollHistoryStatusFlag enum on the way in and is
 * converted back on the way out, through RollHistoryStatusHelper.GetRollHistoryStatus in each
 * direction. The public constructor and ToJsonModel read from models. GenerateModel writes onto
 * the record found by SeqNum, or onto a new one. The private constructor supplies the defaults
 * that both start from.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RollHstJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json builds instances here. TransactionType starts as
        /// RollHistoryStatusFlag.Unknown, and other keys missing from the JSON keep their zero,
        /// empty or null defaults.
        /// </summary>
        [JsonConstructor]
        private RollHstJsonModel()
        {
            this.SeqNum = 0;
            this.TransactionType = RollHistoryStatusFlag.Unknown;
            this.DeliveryDate = null;
            this.DateReceived = null;
            this.InvoiceNumber = "";
            this.LineNumber = 0;
            this.RollNumber = "";
            this.JobName = "";
            this.CustomerName = "";
            this.AmountUsed = 0;
            this.BeginningLength = 0;
            this.CustLineSeqNum = 0;
            this.DeliveryTicketDate = null;
            this.Remarks = "";
            this.TransactionDate = null;
            this.GrossCost = 0;
            this.AdjustmentID = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument leaves the defaults in place, so TransactionType stays Unknown and
        /// SeqNum stays 0.
        /// </summary>
        public RollHstJsonModel(Zenlavo.Model.Common.RollHst rollhst) : this()
        {
            if (rollhst != null)
            {
                this.SeqNum = rollhst.SeqNum;
                // Status is converted through the helper rather than assigned, so the JSON carries
                // the enum. GenerateModel applies the helper in the other direction.
                this.TransactionType = RollHistoryStatusHelper.GetRollHistoryStatus(rollhst.Status);
                this.DeliveryDate = rollhst.Del_Date;
                this.DateReceived = rollhst.Date_Rcvd;
                this.InvoiceNumber = rollhst.Inv_Num;
                this.LineNumber = rollhst.Line_Num;
                this.RollNumber = rollhst.Roll_Num;
                this.JobName = rollhst.Job_Name;
                this.CustomerName = rollhst.Cust_Name;
                this.AmountUsed = rollhst.Amt_Used;
                this.BeginningLength = rollhst.Beg_Length;
                this.CustLineSeqNum = rollhst.CustLineSeqNum;
                this.DeliveryTicketDate = rollhst.DelTktDate;
                this.Remarks = rollhst.Remarks;
                this.TransactionDate = rollhst.Trans_Date;
                this.GrossCost = rollhst.Grs_Cost;
                this.AdjustmentID = rollhst.AdjustmentID;
                this.InsertedBy = rollhst.InsertedBy;
                this.InsertedDateTime = rollhst.InsertedDateTime;
                this.LastChangedBy = rollhst.LastChangedBy;
                this.LastChangedDateTime = rollhst.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// The attribute passes RollHistoryStatusFlag.Unknown to the ZenlavoEnumConverter
        /// constructor, and this matches the default the private constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), RollHistoryStatusFlag.Unknown)]
        public RollHistoryStatusFlag TransactionType { get; set; }
        /// <summary>
        /// The four Date properties use ZenlavoDateConverter. The audit DateTime? properties have
        /// no converter, so they follow the serializer's configured date handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateReceived { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// LineNumber is held as a short, so a JSON number outside -32768 to 32767 cannot be stored
        /// in it.
        /// </summary>
        [JsonProperty]
        public short LineNumber { get; set; }
        [JsonProperty]
        public string RollNumber { get; set; }
        [JsonProperty]
        public string JobName { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public double AmountUsed { get; set; }
        [JsonProperty]
        public double BeginningLength { get; set; }
        [JsonProperty]
        public int CustLineSeqNum { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryTicketDate { get; set; }
        [JsonProperty]
        public string Remarks { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate { get; set; }
        [JsonProperty]
        public double GrossCost { get; set; }
        [JsonProperty]
        public int AdjustmentID { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// This fetches the record by SeqNum, or creates a new RollHst when Get returns null. It
        /// then overwrites each mapped field from this object, converts TransactionType back into
        /// Status, and returns the record without saving it here. A key missing from the JSON
        /// therefore resets the stored field; for example, a TransactionType left at Unknown is
        /// passed to the helper and its result is written to Status.
        /// </summary>
        public Zenlavo.Model.Common.RollHst GenerateModel()
        {
            Zenlavo.Model.Common.RollHst rollhst = Zenlavo.Model.Common.RollHst.Get(this.SeqNum);

            if (rollhst == null)
            {
                rollhst = new Zenlavo.Model.Common.RollHst();
            }

            rollhst.SeqNum = this.SeqNum;
            rollhst.Status = RollHistoryStatusHelper.GetRollHistoryStatus(this.TransactionType);
            rollhst.Del_Date = this.DeliveryDate;
            rollhst.Date_Rcvd = this.DateReceived;
            rollhst.Inv_Num = this.InvoiceNumber;
            rollhst.Line_Num = this.LineNumber;
            rollhst.Roll_Num = this.RollNumber;
            rollhst.Job_Name = this.JobName;
            rollhst.Cust_Name = this.CustomerName;
            rollhst.Amt_Used = this.AmountUsed;
            rollhst.Beg_Length = this.BeginningLength;
            rollhst.CustLineSeqNum = this.CustLineSeqNum;
            rollhst.DelTktDate = this.DeliveryTicketDate;
            rollhst.Remarks = this.Remarks;
            rollhst.Trans_Date = this.TransactionDate;
            rollhst.Grs_Cost = this.GrossCost;
            rollhst.AdjustmentID = this.AdjustmentID;
            rollhst.InsertedBy = this.InsertedBy;
            rollhst.InsertedDateTime = this.InsertedDateTime;
            rollhst.LastChangedBy = this.LastChangedBy;
            rollhst.LastChangedDateTime = this.LastChangedDateTime;

            return rollhst;
        }

        /// <summary>
        /// This returns a fixed name, not field values.
        /// </summary>
        public override string ToString()
        {
            return "RollHstJsonModel";
        }

        /// <summary>
        /// The two are equal when the other object is a RollHstJsonModel with the same SeqNum.
        /// Other fields are ignored, so instances at SeqNum 0 match, and GetHashCode uses the same
        /// key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && (obj is RollHstJsonModel) && ((RollHstJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Each model, including null ones, becomes one entry, in
        /// order.
        /// </summary>
        public static List<RollHstJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RollHst> models)
        {
            List<RollHstJsonModel> jsonModels = new List<RollHstJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.RollHst model in models)
                {
                    jsonModels.Add(new RollHstJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
