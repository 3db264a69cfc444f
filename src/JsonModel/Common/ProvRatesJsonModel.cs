/*
 * Maps a ProvRates record between its model type and a JSON-serializable shape that mirrors all
 * thirty-five of its properties under the same names. Data goes out through the public constructor
 * or ToJsonModel. It comes back in through GenerateModel, which overwrites every property of the
 * model returned by ProvRates.Get, or of a new one when Get returns null. Deserialization runs
 * through the private constructor, so omitted JSON properties fall back to its defaults. SeqNum
 * alone drives the lookup, Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ProvRatesJsonModel
    {
        /// <summary>
        /// Serves as the deserialization entry point. Flags default to false, numbers to zero
        /// (including the byte Type and FringePayType), text to "" and timestamps to null. A JSON
        /// body holding only {"SeqNum":12} therefore yields a rate with Base 0.0, OTMult 0.0 and
        /// Inactive false.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ProvRatesJsonModel()
        {
            this.SeqNum = 0;
            // Inactive is carried as-is, with no inversion to an Active flag as some sibling
            // models use. JSON clients of this model send true to mark the rate inactive.
            this.Inactive = false;
            this.Type = 0;
            this.SkillSeqNum = 0;
            this.Seniority = "";
            this.WDSeqNum = 0;
            this.ProvSeqNum = 0;
            this.ProviderFrom = false;
            this.StoreCode = 0;
            this.PrCode = "";
            this.ServiceSeqNum = 0;
            this.JobCity = "";
            this.JobZipCode = "";
            this.JobState = "";
            this.JobType = 0;
            this.Base = 0.0;
            this.Fringe = 0.0;
            this.Misc = 0.0;
            this.Deduction = 0.0;
            this.OTMult = 0.0;
            this.DTMult = 0.0;
            this.OTonFringe = false;
            this.DTonFringe = false;
            this.FringePayType = 0;
            this.RateUnit = "";
            this.PostDifference = false;
            this.Description = "";
            this.Cust_Name = "";
            this.MatrixLoad = 0.0;
            this.CMMProjectSeqNum = 0;
            this.BillingGroupSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Runs the private constructor first, so a null ProvRates produces the all-default object
        /// described there rather than an exception.
        /// </summary>
        public ProvRatesJsonModel(Zenlavo.Model.Common.ProvRates provrates) : this()
        {
            if (provrates != null)
            {
                // Each assignment is a plain copy between matching names. A property added to the
                // model needs a line here, a matching line in GenerateModel and a JsonProperty
                // declaration; without all three it is dropped on one leg of the round trip.
                this.SeqNum = provrates.SeqNum;
                this.Inactive = provrates.Inactive;
                this.Type = provrates.Type;
                this.SkillSeqNum = provrates.SkillSeqNum;
                this.Seniority = provrates.Seniority;
                this.WDSeqNum = provrates.WDSeqNum;
                this.ProvSeqNum = provrates.ProvSeqNum;
                this.ProviderFrom = provrates.ProviderFrom;
                this.StoreCode = provrates.StoreCode;
                this.PrCode = provrates.PrCode;
                this.ServiceSeqNum = provrates.ServiceSeqNum;
                this.JobCity = provrates.JobCity;
                this.JobZipCode = provrates.JobZipCode;
                this.JobState = provrates.JobState;
                this.JobType = provrates.JobType;
                this.Base = provrates.Base;
                this.Fringe = provrates.Fringe;
                this.Misc = provrates.Misc;
                this.Deduction = provrates.Deduction;
                this.OTMult = provrates.OTMult;
                this.DTMult = provrates.DTMult;
                this.OTonFringe = provrates.OTonFringe;
                this.DTonFringe = provrates.DTonFringe;
                this.FringePayType = provrates.FringePayType;
                this.RateUnit = provrates.RateUnit;
                this.PostDifference = provrates.PostDifference;
                this.Description = provrates.Description;
                this.Cust_Name = provrates.Cust_Name;
                this.MatrixLoad = provrates.MatrixLoad;
                this.CMMProjectSeqNum = provrates.CMMProjectSeqNum;
                this.BillingGroupSeqNum = provrates.BillingGroupSeqNum;
                this.InsertedBy = provrates.InsertedBy;
                this.InsertedDateTime = provrates.InsertedDateTime;
                this.LastChangedBy = provrates.LastChangedBy;
                this.LastChangedDateTime = provrates.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the key for the whole class. GenerateModel passes it to Get, and Equals and
        /// GetHashCode compare nothing else.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Inactive { get; set; }
        /// <summary>
        /// Stored as a byte, so it only holds 0 to 255; FringePayType below has the same range.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public byte Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int SkillSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Seniority { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int WDSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ProvSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool ProviderFrom { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int StoreCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PrCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ServiceSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string JobCity { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string JobZipCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string JobState { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int JobType { get; set; }
        /// <summary>
        /// Base through Deduction, the two multipliers and MatrixLoad are doubles copied with no
        /// rounding or checks in either direction. A value such as 0.1 therefore keeps its binary
        /// floating-point form through the round trip.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double Base { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Fringe { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Misc { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Deduction { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double OTMult { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double DTMult { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool OTonFringe { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool DTonFringe { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public byte FringePayType { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string RateUnit { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool PostDifference { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Cust_Name { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double MatrixLoad { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int CMMProjectSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int BillingGroupSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Produces the model that incoming JSON should be applied to. It first asks Get for the
        /// record with this SeqNum; if Get returns null, a fresh model is built. Every property is
        /// then overwritten, so fields absent from the JSON take the private constructor's defaults
        /// rather than keeping the fetched model's values.
        /// </summary>
        public Zenlavo.Model.Common.ProvRates GenerateModel()
        {
            Zenlavo.Model.Common.ProvRates model = Zenlavo.Model.Common.ProvRates.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.ProvRates();
            // SeqNum is written back even when Get found the model, so a newly created model still
            // carries the key it was looked up by.
            model.SeqNum = this.SeqNum;
            model.Inactive = this.Inactive;
            model.Type = this.Type;
            model.SkillSeqNum = this.SkillSeqNum;
            model.Seniority = this.Seniority;
            model.WDSeqNum = this.WDSeqNum;
            model.ProvSeqNum = this.ProvSeqNum;
            model.ProviderFrom = this.ProviderFrom;
            model.StoreCode = this.StoreCode;
            model.PrCode = this.PrCode;
            model.ServiceSeqNum = this.ServiceSeqNum;
            model.JobCity = this.JobCity;
            model.JobZipCode = this.JobZipCode;
            model.JobState = this.JobState;
            model.JobType = this.JobType;
            model.Base = this.Base;
            model.Fringe = this.Fringe;
            model.Misc = this.Misc;
            model.Deduction = this.Deduction;
            model.OTMult = this.OTMult;
            model.DTMult = this.DTMult;
            model.OTonFringe = this.OTonFringe;
            model.DTonFringe = this.DTonFringe;
            model.FringePayType = this.FringePayType;
            model.RateUnit = this.RateUnit;
            model.PostDifference = this.PostDifference;
            model.Description = this.Description;
            model.Cust_Name = this.Cust_Name;
            model.MatrixLoad = this.MatrixLoad;
            model.CMMProjectSeqNum = this.CMMProjectSeqNum;
            model.BillingGroupSeqNum = this.BillingGroupSeqNum;
            // The audit fields are copied from this object as well, so the returned model carries
            // whatever InsertedBy and timestamps the JSON supplied, or "" and null when the JSON
            // omitted them.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "ProvRatesJsonModel";
        }
        /// <summary>
        /// Two rates are equal when their SeqNum matches, whatever their amounts. Two unsaved rates
        /// that both hold SeqNum 0 also compare equal, which matters if they are placed in a set or
        /// dictionary.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ProvRatesJsonModel &&
                   ((ProvRatesJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Hashes the same single field that Equals compares, keeping the two consistent for hashed
        /// collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a model list in order. A null list returns an empty list, and a null element
        /// becomes an all-default entry, so the output count always equals the input count.
        /// </summary>
        public static List<ProvRatesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProvRates> models)
        {
            List<ProvRatesJsonModel> result = new List<ProvRatesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new ProvRatesJsonModel(model));
                }
            }
            return result;
        }
    }
}
