/*
 * Carries one HyperPay record between the domain model and JSON through Newtonsoft.Json, copying
 * every field in each direction. Models become JSON objects through the model-taking constructor
 * or the static ToJsonModel. Deserialized objects become models through GenerateModel, which
 * updates the instance HyperPay.Get returns for SeqNum or builds a new one. The three Date
 * properties are serialized through ZenlavoDateConverter, while the audit timestamps use plain
 * DateTime? handling. Equality and hashing rest on SeqNum alone.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class HyperPayJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so fields missing from the
        /// JSON keep these defaults. Text fields start empty and amounts start at 0. The three Date
        /// fields, the audit timestamps, ERRM and AgeFrom start as null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private HyperPayJsonModel()
        {
            this.SeqNum = 0;
            this.HeaderSeqNum = 0;
            this.InvNum = "";
            this.Cust_Name = "";
            this.Job_Name = "";
            this.Job_Type = 0;
            this.Store = 0;
            this.DelDate = null;
            this.OrdDate = null;
            this.PayDate = null;
            // All seven amounts start at 0 and are stored as double. Nothing in this class relates
            // them to each other: EndBal, for example, is copied as given rather than derived from
            // Balance and the received amounts.
            this.Balance = 0;
            this.CheckAmt = 0;
            this.CashAmt = 0;
            this.CardAmt = 0;
            this.MoniesRcvd = 0;
            this.DiscAmt = 0;
            this.EndBal = 0;
            this.Reference = "";
            this.Comments = "";
            this.JobNumber = "";
            this.InvType = "";
            this.RecpNum = 0;
            this.LongCustPONum = "";
            this.ChkNum = "";
            this.PaySet = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.Register = 0;
            // ERRM is a nullable Boolean, so "no value" (null) is kept apart from false. AgeFrom
            // defaults to null, unlike the other strings, which start empty.
            this.ERRM = null;
            this.AgeFrom = null;
        }

        /// <summary>
        /// Copies every field from the model. A null model leaves the constructor defaults in
        /// place, giving an object with SeqNum 0.
        /// </summary>
        public HyperPayJsonModel(Model.Common.HyperPay hyperpay)
        : this()
        {
            if (hyperpay != null)
            {
                this.SeqNum = hyperpay.SeqNum;
                this.HeaderSeqNum = hyperpay.HeaderSeqNum;
                this.InvNum = hyperpay.InvNum;
                this.Cust_Name = hyperpay.Cust_Name;
                this.Job_Name = hyperpay.Job_Name;
                this.Job_Type = hyperpay.Job_Type;
                this.Store = hyperpay.Store;
                this.DelDate = hyperpay.DelDate;
                this.OrdDate = hyperpay.OrdDate;
                this.PayDate = hyperpay.PayDate;
                this.Balance = hyperpay.Balance;
                this.CheckAmt = hyperpay.CheckAmt;
                this.CashAmt = hyperpay.CashAmt;
                this.CardAmt = hyperpay.CardAmt;
                this.MoniesRcvd = hyperpay.MoniesRcvd;
                this.DiscAmt = hyperpay.DiscAmt;
                this.EndBal = hyperpay.EndBal;
                this.Reference = hyperpay.Reference;
                this.Comments = hyperpay.Comments;
                this.JobNumber = hyperpay.JobNumber;
                this.InvType = hyperpay.InvType;
                this.RecpNum = hyperpay.RecpNum;
                this.LongCustPONum = hyperpay.LongCustPONum;
                this.ChkNum = hyperpay.ChkNum;
                this.PaySet = hyperpay.PaySet;
                this.InsertedBy = hyperpay.InsertedBy;
                this.InsertedDateTime = hyperpay.InsertedDateTime;
                this.LastChangedBy = hyperpay.LastChangedBy;
                this.LastChangedDateTime = hyperpay.LastChangedDateTime;
                this.Register = hyperpay.Register;
                this.ERRM = hyperpay.ERRM;
                this.AgeFrom = hyperpay.AgeFrom;
            }
        }

        /// <summary>
        /// Record key: GenerateModel looks the model up by it, and Equals and GetHashCode compare
        /// only it. HeaderSeqNum is carried along but plays no part in lookup or equality.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HeaderSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string InvNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Cust_Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Job_Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Job_Type { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// These dates use the Zenlavo Date type and are serialized through ZenlavoDateConverter
        /// rather than the default DateTime handling. A replacement property must keep the
        /// converter attribute for the wire format to stay the same.
        /// </summary>
        [Newtonsoft.Json.JsonProperty, Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DelDate { get; set; }

        [Newtonsoft.Json.JsonProperty, Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrdDate { get; set; }

        [Newtonsoft.Json.JsonProperty, Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PayDate { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Balance { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double CheckAmt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double CashAmt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double CardAmt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double MoniesRcvd { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double DiscAmt { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double EndBal { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Reference { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Comments { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string JobNumber { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string InvType { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int RecpNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LongCustPONum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string ChkNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string PaySet { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Register { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public Boolean? ERRM { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string AgeFrom { get; set; }

        /// <summary>
        /// Tries HyperPay.Get(SeqNum) first and falls back to a new HyperPay when it returns null.
        /// It then assigns every property from this object, including the audit fields and any null
        /// dates. Example: SeqNum 0, as after deserializing JSON that lacks a SeqNum, is passed to
        /// Get as-is; if nothing comes back, a new model with SeqNum 0 is returned.
        /// </summary>
        public Model.Common.HyperPay GenerateModel()
        {
            Model.Common.HyperPay model = Model.Common.HyperPay.Get(SeqNum);
            if (null == model)
            {
                model = new Model.Common.HyperPay();
            }
            // SeqNum is reassigned so that a newly created model carries the key used for the
            // lookup.
            model.SeqNum = SeqNum;
            model.HeaderSeqNum = HeaderSeqNum;
            model.InvNum = InvNum;
            model.Cust_Name = Cust_Name;
            model.Job_Name = Job_Name;
            model.Job_Type = Job_Type;
            model.Store = Store;
            model.DelDate = DelDate;
            model.OrdDate = OrdDate;
            model.PayDate = PayDate;
            model.Balance = Balance;
            model.CheckAmt = CheckAmt;
            model.CashAmt = CashAmt;
            model.CardAmt = CardAmt;
            model.MoniesRcvd = MoniesRcvd;
            model.DiscAmt = DiscAmt;
            model.EndBal = EndBal;
            model.Reference = Reference;
            model.Comments = Comments;
            model.JobNumber = JobNumber;
            model.InvType = InvType;
            model.RecpNum = RecpNum;
            model.LongCustPONum = LongCustPONum;
            model.ChkNum = ChkNum;
            model.PaySet = PaySet;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.Register = Register;
            model.ERRM = ERRM;
            model.AgeFrom = AgeFrom;
            return model;
        }

        /// <summary>
        /// Returns the fixed type name only; no field values appear.
        /// </summary>
        public override string ToString()
        {
            return "HyperPayJsonModel";
        }

        /// <summary>
        /// Equal when the other object is a HyperPayJsonModel with the same SeqNum. Amounts, dates
        /// and all other fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (null != obj) && (obj is HyperPayJsonModel) && (((HyperPayJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes SeqNum only, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps each model in order. A null list yields an empty list, and a null element yields an
        /// object holding the defaults rather than being skipped.
        /// </summary>
        public static List<HyperPayJsonModel> ToJsonModel(List<Model.Common.HyperPay> models)
        {
            List<HyperPayJsonModel> modellist = new List<HyperPayJsonModel>();
            if (null != models)
            {
                foreach (Model.Common.HyperPay model in models)
                {
                    modellist.Add(new HyperPayJsonModel(model));
                }
            }
            return modellist;
        }

    }
}
