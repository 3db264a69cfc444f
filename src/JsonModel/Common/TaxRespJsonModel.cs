/*
 * Maps a TaxResp record between the domain type and JSON. The record holds EmployerResp and
 * EmployeeResp amounts alongside store, check number and pay date. Outbound, the constructor and
 * ToJsonModel copy fields from TaxResp. Inbound, Json.NET uses the private constructor, and
 * GenerateModel copies every property onto the record TaxResp.Get finds for SeqNum, or onto a new
 * TaxResp. PayDate alone goes through a custom converter, and identity rests on SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class TaxRespJsonModel
    {
        /// <summary>
        /// These are the defaults used when Json.NET deserializes; keys absent from the JSON keep
        /// these values.
        /// </summary>
        [JsonConstructor]
        private TaxRespJsonModel() : base()
        {
            SeqNum = 0;
            Store = 0;
            Act = 0;
            Desc = "";
            SS_Number = "";
            FullName = "";
            Level = "";
            Type = "";
            State = "";
            EmployerResp = 0;
            EmployeeResp = 0;
            // PayDate defaults to null, so a body without it passes null to the model in
            // GenerateModel.
            PayDate = null;
            ChkNum = 0;
            // DateSeqNum and Voided are flags that default to false. Omitting Voided from the JSON
            // therefore writes false onto the model even if the stored record had true.
            DateSeqNum = false;
            Voided = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies a TaxResp for output; a null argument leaves the defaults.
        /// </summary>
        public TaxRespJsonModel(TaxResp taxresp) : this()
        {
            if (taxresp != null)
            {
                this.SeqNum = taxresp.SeqNum;
                this.Store = taxresp.Store;
                this.Act = taxresp.Act;
                this.Desc = taxresp.Desc;
                this.SS_Number = taxresp.SS_Number;
                this.FullName = taxresp.FullName;
                this.Level = taxresp.Level;
                this.Type = taxresp.Type;
                this.State = taxresp.State;
                this.EmployerResp = taxresp.EmployerResp;
                this.EmployeeResp = taxresp.EmployeeResp;
                this.PayDate = taxresp.PayDate;
                this.ChkNum = taxresp.ChkNum;
                this.DateSeqNum = taxresp.DateSeqNum;
                this.Voided = taxresp.Voided;
                this.InsertedBy = taxresp.InsertedBy;
                this.InsertedDateTime = taxresp.InsertedDateTime;
                this.LastChangedBy = taxresp.LastChangedBy;
                this.LastChangedDateTime = taxresp.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the lookup key for GenerateModel and the only value compared by Equals and
        /// GetHashCode.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public int Act { get; set; }

        [JsonProperty]
        public string Desc { get; set; }

        [JsonProperty]
        public string SS_Number { get; set; }

        [JsonProperty]
        public string FullName { get; set; }

        [JsonProperty]
        public string Level { get; set; }

        [JsonProperty]
        public string Type { get; set; }

        [JsonProperty]
        public string State { get; set; }

        /// <summary>
        /// The two shares are separate double amounts copied independently, and no total is kept.
        /// </summary>
        [JsonProperty]
        public double EmployerResp { get; set; }

        [JsonProperty]
        public double EmployeeResp { get; set; }

        /// <summary>
        /// PayDate is the Date type, not DateTime, so it is read and written through
        /// ZenlavoDateConverter. Dropping the attribute would change its JSON form.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PayDate { get; set; }

        [JsonProperty]
        public int ChkNum { get; set; }

        [JsonProperty]
        public bool DateSeqNum { get; set; }

        [JsonProperty]
        public bool Voided { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Fetches the stored TaxResp by SeqNum, or builds a new one when Get returns null, then
        /// overwrites all nineteen fields with this object's values, audit fields included. For
        /// example, JSON {"SeqNum":7,"Voided":true} returns the record from Get(7) with Voided true
        /// and every other field reset to its default, such as Store 0 and Desc empty. Nothing is
        /// persisted here.
        /// </summary>
        public TaxResp GenerateModel()
        {
            TaxResp model = TaxResp.Get(this.SeqNum);
            if (model == null)
                model = new TaxResp();
            model.SeqNum = this.SeqNum;
            model.Store = this.Store;
            model.Act = this.Act;
            model.Desc = this.Desc;
            model.SS_Number = this.SS_Number;
            model.FullName = this.FullName;
            model.Level = this.Level;
            model.Type = this.Type;
            model.State = this.State;
            model.EmployerResp = this.EmployerResp;
            model.EmployeeResp = this.EmployeeResp;
            // This replaces the stored PayDate, or sets it to null when the JSON had none.
            model.PayDate = this.PayDate;
            model.ChkNum = this.ChkNum;
            model.DateSeqNum = this.DateSeqNum;
            model.Voided = this.Voided;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "TaxRespJsonModel";
        }

        /// <summary>
        /// Equality uses SeqNum alone, so two rows with different check numbers but the same SeqNum
        /// count as equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && 
                    obj is TaxRespJsonModel && 
                    ((TaxRespJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Each input entry, null or not, yields one output entry
        /// in the same order.
        /// </summary>
        public static List<TaxRespJsonModel> ToJsonModel(List<TaxResp> models)
        {
            var jsonModel = new List<TaxRespJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModel.Add(new TaxRespJsonModel(model));
                }
            }
            return jsonModel;
        }
    }
}
