/*
 * Maps a TaxState row between the TaxState domain type and JSON. The row holds a state name and ID
 * with gross and withheld amounts. The constructor and ToJsonModel copy data outbound. Inbound,
 * Json.NET uses the private constructor, and GenerateModel writes every property onto the record
 * TaxState.Get returns for SeqNum, or onto a new TaxState. Equality and hashing use SeqNum only.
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
    public class TaxStateJsonModel
    {
        /// <summary>
        /// These are the defaults for keys missing from the JSON: zero for both integer fields and
        /// both amounts, empty text and null timestamps.
        /// </summary>
        [JsonConstructor]
        private TaxStateJsonModel() : base()
        {
            SeqNum = 0;
            TaxFormSeqNum = 0;
            StateName = "";
            StateID = "";
            Gross = 0;
            StateWithheldTax = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies a TaxState for output; a null argument leaves the defaults.
        /// </summary>
        public TaxStateJsonModel(TaxState taxstate) : this()
        {
            if (taxstate != null)
            {
                this.SeqNum = taxstate.SeqNum;
                this.TaxFormSeqNum = taxstate.TaxFormSeqNum;
                this.StateName = taxstate.StateName;
                this.StateID = taxstate.StateID;
                this.Gross = taxstate.Gross;
                this.StateWithheldTax = taxstate.StateWithheldTax;
                this.InsertedBy = taxstate.InsertedBy;
                this.InsertedDateTime = taxstate.InsertedDateTime;
                this.LastChangedBy = taxstate.LastChangedBy;
                this.LastChangedDateTime = taxstate.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// TaxFormSeqNum is copied as a plain integer, and nothing here checks it against any other
        /// record.
        /// </summary>
        [JsonProperty]
        public int TaxFormSeqNum { get; set; }

        [JsonProperty]
        public string StateName { get; set; }

        [JsonProperty]
        public string StateID { get; set; }

        [JsonProperty]
        public double Gross { get; set; }

        [JsonProperty]
        public double StateWithheldTax { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up by SeqNum, not TaxFormSeqNum, then overwrites all ten fields, so a body that
        /// omits TaxFormSeqNum sets it to 0 on the returned model. The result is not saved here.
        /// </summary>
        public TaxState GenerateModel()
        {
            TaxState model = TaxState.Get(this.SeqNum);
            if (model == null)
                model = new TaxState();
            model.SeqNum = this.SeqNum;
            model.TaxFormSeqNum = this.TaxFormSeqNum;
            model.StateName = this.StateName;
            model.StateID = this.StateID;
            model.Gross = this.Gross;
            model.StateWithheldTax = this.StateWithheldTax;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "TaxStateJsonModel";
        }

        /// <summary>
        /// Rows with the same SeqNum are equal even when their TaxFormSeqNum or amounts differ.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && 
                    obj is TaxStateJsonModel && 
                    ((TaxStateJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list, and the output keeps the input order and count, with
        /// null entries becoming default-filled items.
        /// </summary>
        public static List<TaxStateJsonModel> ToJsonModel(List<TaxState> models)
        {
            var jsonModel = new List<TaxStateJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModel.Add(new TaxStateJsonModel(model));
                }
            }
            return jsonModel;
        }
    }
}
