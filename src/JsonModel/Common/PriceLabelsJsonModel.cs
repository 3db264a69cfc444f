/*
 * Carries one price-labels record between Zenlavo.Model.Common.PriceLabels and JSON through
 * Newtonsoft.Json. Going out, the copy constructor or the static ToJsonModel fills this flat
 * object from models. Coming in, Json.NET builds it through the private constructor, and
 * GenerateModel writes every property onto the object that PriceLabels.Get returns for SeqNum, or
 * onto a new one. SeqNum alone drives that lookup, Equals and GetHashCode.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

#endregion

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property has JsonProperty and a public setter, so JSON can set any of them, including
    /// SeqNum and the audit values. A property added here also needs a line in the copy constructor
    /// and in GenerateModel; without them, that direction of the copy leaves it out.
    /// </summary>
    [JsonObject]
    public class PriceLabelsJsonModel
    {
        #region Constructors

        /// <summary>
        /// Json.NET calls this constructor and then overwrites each property the JSON contains. A
        /// property missing from the JSON keeps the value set here: empty string, 0, or null for
        /// the two timestamps.
        /// </summary>
        [JsonConstructor]
        private PriceLabelsJsonModel()
        {
            this.SeqNum = 0;
            this.Store = 0;
            this.PriceLabel1 = "";
            this.PriceLabel2 = "";
            this.PriceLabel3 = "";
            this.PriceLabel4 = "";
            this.PriceLabel5 = "";
            this.PriceLabel6 = "";
            this.PriceLabel7 = "";
            this.PriceLabel8 = "";
            this.PriceLabel9 = "";
            this.PriceLabel10 = "";
            this.PriceLabel11 = "";
            this.PriceLabel12 = "";
            this.PriceLabelSRP = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null model gives a fully defaulted object.
        /// Values are copied as they stand, so a null string on the model stays null here rather
        /// than becoming empty.
        /// </summary>
        public PriceLabelsJsonModel(Zenlavo.Model.Common.PriceLabels pricelabels) : this()
        {
            if (pricelabels != null)
            {
                this.SeqNum = pricelabels.SeqNum;
                this.Store = pricelabels.Store;
                this.PriceLabel1 = pricelabels.PriceLabel1;
                this.PriceLabel2 = pricelabels.PriceLabel2;
                this.PriceLabel3 = pricelabels.PriceLabel3;
                this.PriceLabel4 = pricelabels.PriceLabel4;
                this.PriceLabel5 = pricelabels.PriceLabel5;
                this.PriceLabel6 = pricelabels.PriceLabel6;
                this.PriceLabel7 = pricelabels.PriceLabel7;
                this.PriceLabel8 = pricelabels.PriceLabel8;
                this.PriceLabel9 = pricelabels.PriceLabel9;
                this.PriceLabel10 = pricelabels.PriceLabel10;
                this.PriceLabel11 = pricelabels.PriceLabel11;
                this.PriceLabel12 = pricelabels.PriceLabel12;
                this.PriceLabelSRP = pricelabels.PriceLabelSRP;
                this.InsertedBy = pricelabels.InsertedBy;
                this.InsertedDateTime = pricelabels.InsertedDateTime;
                this.LastChangedBy = pricelabels.LastChangedBy;
                this.LastChangedDateTime = pricelabels.LastChangedDateTime;
            }
        }

        #endregion

        #region Fields/Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string PriceLabel1 { get; set; }

        [JsonProperty]
        public string PriceLabel2 { get; set; }

        [JsonProperty]
        public string PriceLabel3 { get; set; }

        [JsonProperty]
        public string PriceLabel4 { get; set; }

        [JsonProperty]
        public string PriceLabel5 { get; set; }

        [JsonProperty]
        public string PriceLabel6 { get; set; }

        [JsonProperty]
        public string PriceLabel7 { get; set; }

        [JsonProperty]
        public string PriceLabel8 { get; set; }

        [JsonProperty]
        public string PriceLabel9 { get; set; }

        [JsonProperty]
        public string PriceLabel10 { get; set; }

        [JsonProperty]
        public string PriceLabel11 { get; set; }

        [JsonProperty]
        public string PriceLabel12 { get; set; }

        [JsonProperty]
        public string PriceLabelSRP { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Overwrites all properties, audit fields included, on whatever PriceLabels.Get(SeqNum)
        /// returns, or on a new PriceLabels when that is null. A body without SeqNum is looked up
        /// as 0. The result is only returned here.
        /// </summary>
        public Zenlavo.Model.Common.PriceLabels GenerateModel()
        {
            Zenlavo.Model.Common.PriceLabels jsonPriceLabels = Zenlavo.Model.Common.PriceLabels.Get(this.SeqNum);
            if (jsonPriceLabels == null)
            {
                jsonPriceLabels = new Zenlavo.Model.Common.PriceLabels();
            }

            jsonPriceLabels.SeqNum = this.SeqNum;
            jsonPriceLabels.Store = this.Store;
            jsonPriceLabels.PriceLabel1 = this.PriceLabel1;
            jsonPriceLabels.PriceLabel2 = this.PriceLabel2;
            jsonPriceLabels.PriceLabel3 = this.PriceLabel3;
            jsonPriceLabels.PriceLabel4 = this.PriceLabel4;
            jsonPriceLabels.PriceLabel5 = this.PriceLabel5;
            jsonPriceLabels.PriceLabel6 = this.PriceLabel6;
            jsonPriceLabels.PriceLabel7 = this.PriceLabel7;
            jsonPriceLabels.PriceLabel8 = this.PriceLabel8;
            jsonPriceLabels.PriceLabel9 = this.PriceLabel9;
            jsonPriceLabels.PriceLabel10 = this.PriceLabel10;
            jsonPriceLabels.PriceLabel11 = this.PriceLabel11;
            jsonPriceLabels.PriceLabel12 = this.PriceLabel12;
            jsonPriceLabels.PriceLabelSRP = this.PriceLabelSRP;
            jsonPriceLabels.InsertedBy = this.InsertedBy;
            jsonPriceLabels.InsertedDateTime = this.InsertedDateTime;
            jsonPriceLabels.LastChangedBy = this.LastChangedBy;
            jsonPriceLabels.LastChangedDateTime = this.LastChangedDateTime;

            return jsonPriceLabels;
        }

        public override string ToString()
        {
            return "PriceLabelsJsonModel";
        }

        /// <summary>
        /// Objects are equal when SeqNum matches, even if every label differs. Null or another type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is PriceLabelsJsonModel && ((PriceLabelsJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, in line with Equals, so hashed collections treat two objects with
        /// the same SeqNum as one key.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Keeps the list order. A null list gives an empty list. A null element gives a defaulted
        /// entry, so [model with SeqNum 7, null] becomes entries with SeqNum 7 and 0.
        /// </summary>
        public static List<PriceLabelsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PriceLabels> models)
        {
            List<PriceLabelsJsonModel> jsonModels = new List<PriceLabelsJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.PriceLabels model in models)
                {
                    jsonModels.Add(new PriceLabelsJsonModel(model));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
