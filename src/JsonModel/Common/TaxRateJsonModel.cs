/*
 * Carries one tax-rate line between the TaxRate domain type and JSON, keyed by LineNum rather than
 * SeqNum. The constructor and ToJsonModel copy data outbound. Inbound, Json.NET deserializes
 * through the private constructor, and GenerateModel writes the values onto the record that
 * TaxRate.Get returns for that LineNum, or onto a new one. The rate itself travels as the single
 * text property Line, which is not parsed here.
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
    public class TaxRateJsonModel
    {
        /// <summary>
        /// These are the defaults used for deserialization: a missing LineNum stays 0 and a missing
        /// Line stays an empty string.
        /// </summary>
        [JsonConstructor]
        private TaxRateJsonModel() : base()
        {
            LineNum = 0;
            Line = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null TaxRate leaves those defaults in place.
        /// </summary>
        public TaxRateJsonModel(TaxRate taxrate) : this()
        {
            if (taxrate != null)
            {
                this.LineNum = taxrate.LineNum;
                this.Line = taxrate.Line;
                this.InsertedBy = taxrate.InsertedBy;
                this.InsertedDateTime = taxrate.InsertedDateTime;
                this.LastChangedBy = taxrate.LastChangedBy;
                this.LastChangedDateTime = taxrate.LastChangedDateTime;
            }
        }

        /// <summary>
        /// LineNum is the key for the lookup in GenerateModel and the sole input to Equals and
        /// GetHashCode.
        /// </summary>
        [JsonProperty]
        public int LineNum { get; set; }

        [JsonProperty]
        public string Line { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Overwrites all six fields on the found or new TaxRate, so omitted JSON keys reset stored
        /// values to their defaults. The model is returned but not saved here.
        /// </summary>
        public TaxRate GenerateModel()
        {
            TaxRate model = TaxRate.Get(this.LineNum);
            if (model == null)
                model = new TaxRate();
            model.LineNum = this.LineNum;
            model.Line = this.Line;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "TaxRateJsonModel";
        }

        /// <summary>
        /// Instances are equal when LineNum matches; the Line text is not compared.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && 
                    obj is TaxRateJsonModel && 
                    ((TaxRateJsonModel)obj).LineNum == this.LineNum);
        }

        public override int GetHashCode()
        {
            return this.LineNum.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list, and null entries become default-filled items in the
        /// same position.
        /// </summary>
        public static List<TaxRateJsonModel> ToJsonModel(List<TaxRate> models)
        {
            var jsonModel = new List<TaxRateJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModel.Add(new TaxRateJsonModel(model));
                }
            }
            return jsonModel;
        }
    }
}
