/*
 * Carries one ProvRatesChild record across the JSON boundary in both directions. The public
 * constructor and ToJsonModel copy model values into this flat shape, and GenerateModel copies
 * them back onto the model that ProvRatesChild.Get returns, or onto a new one when Get returns
 * null. Newtonsoft builds instances through the private constructor, so a property missing from
 * incoming JSON keeps that constructor's default. SeqNum is the only value used for identity, both
 * to locate the model and in Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ProvRatesChildJsonModel
    {
        /// <summary>
        /// Newtonsoft must use this constructor. It sets strings to "" and numbers to zero before
        /// the serializer assigns the properties present in the JSON, so an omitted "Type" arrives
        /// as "" rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ProvRatesChildJsonModel()
        {
            this.SeqNum = 0;
            this.ProvRateSeqNum = 0;
            this.Type = "";
            this.Description = "";
            this.Amount = 0.0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the private constructor first, so a null source yields an object that holds
        /// only those defaults instead of throwing.
        /// </summary>
        public ProvRatesChildJsonModel(Zenlavo.Model.Common.ProvRatesChild provrateschild) : this()
        {
            if (provrateschild != null)
            {
                this.SeqNum = provrateschild.SeqNum;
                this.ProvRateSeqNum = provrateschild.ProvRateSeqNum;
                this.Type = provrateschild.Type;
                this.Description = provrateschild.Description;
                this.Amount = provrateschild.Amount;
                this.InsertedBy = provrateschild.InsertedBy;
                this.InsertedDateTime = provrateschild.InsertedDateTime;
                this.LastChangedBy = provrateschild.LastChangedBy;
                this.LastChangedDateTime = provrateschild.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ProvRateSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Amount { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Copies every property, audit fields included, so the returned model holds this object's
        /// values whether Get found it or it was newly created. For example, SeqNum 5 with Get
        /// returning null gives a new model whose SeqNum is 5.
        /// </summary>
        public Zenlavo.Model.Common.ProvRatesChild GenerateModel()
        {
            Zenlavo.Model.Common.ProvRatesChild model = Zenlavo.Model.Common.ProvRatesChild.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.ProvRatesChild();
            model.SeqNum = this.SeqNum;
            model.ProvRateSeqNum = this.ProvRateSeqNum;
            model.Type = this.Type;
            model.Description = this.Description;
            model.Amount = this.Amount;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "ProvRatesChildJsonModel";
        }
        /// <summary>
        /// Identity is SeqNum alone. Two instances with different Amount but SeqNum 7 are equal,
        /// and so are any two that still hold the default 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ProvRatesChildJsonModel &&
                   ((ProvRatesChildJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. A null element becomes a defaults-only entry rather
        /// than being skipped, so a non-null input always produces a result of the same count.
        /// </summary>
        public static List<ProvRatesChildJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProvRatesChild> models)
        {
            List<ProvRatesChildJsonModel> result = new List<ProvRatesChildJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new ProvRatesChildJsonModel(model));
                }
            }
            return result;
        }
    }
}
