namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;

    /// <summary>
    /// The AIAOrderLinesJsonModel class.
    /// </summary>
    [JsonObject]
    public class AIAOrderLinesJsonModel
    {
        /// <summary>
        /// Constructor of AIAOrderLinesJsonModel.
        /// </summary>
        [JsonConstructor()]
        private AIAOrderLinesJsonModel()
        {
            // Json.NET uses this private constructor, so these are the values for members missing
            // from the JSON. The nullable keys, Split and the text fields start as null, while
            // DescripWork and the audit names start empty.
            this.SeqNum = 0;
            this.AIASeqNum = null;
            this.BillingGroupNumber = null;
            this.HeaderSeqNum = null;
            this.CustLineSeqNum = null;
            this.Line_Num = null;
            this.Status = null;
            this.Pr_Code = null;
            this.Style = null;
            this.Color = null;
            this.Width = 0;
            this.Qty = 0;
            this.Units = null;
            this.Price = 0;
            this.Line_Tot = 0;
            this.AIATotal = 0;
            this.DescripWork = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.Split = null;
            this.Stored = 0;
        }

        /// <summary>
        /// Constructor of AIAOrderLinesJsonModel.
        /// </summary>
        /// <param name="aiaorderlines">The AIAOrderLines.</param>
        public AIAOrderLinesJsonModel(AIAOrderLines aiaorderlines) : this()
        {
            // A null line gives defaults only, with SeqNum 0 and all the nullable links null.
            if (aiaorderlines != null)
            {
                this.SeqNum = aiaorderlines.SeqNum;
                // The nullable ints, Line_Num and Split are copied as they are, so null stays null
                // and is never turned into zero or false.
                this.AIASeqNum = aiaorderlines.AIASeqNum;
                this.BillingGroupNumber = aiaorderlines.BillingGroupNumber;
                this.HeaderSeqNum = aiaorderlines.HeaderSeqNum;
                this.CustLineSeqNum = aiaorderlines.CustLineSeqNum;
                this.Line_Num = aiaorderlines.Line_Num;
                this.Status = aiaorderlines.Status;
                this.Pr_Code = aiaorderlines.Pr_Code;
                this.Style = aiaorderlines.Style;
                this.Color = aiaorderlines.Color;
                this.Width = aiaorderlines.Width;
                this.Qty = aiaorderlines.Qty;
                this.Units = aiaorderlines.Units;
                this.Price = aiaorderlines.Price;
                this.Line_Tot = aiaorderlines.Line_Tot;
                this.AIATotal = aiaorderlines.AIATotal;
                this.DescripWork = aiaorderlines.DescripWork;
                this.InsertedBy = aiaorderlines.InsertedBy;
                this.InsertedDateTime = aiaorderlines.InsertedDateTime;
                this.LastChangedBy = aiaorderlines.LastChangedBy;
                this.LastChangedDateTime = aiaorderlines.LastChangedDateTime;
                this.Split = aiaorderlines.Split;
                this.Stored = aiaorderlines.Stored;
            }
        }

        /// <summary>
        /// Gets or sets the SeqNum value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the AIASeqNum value.
        /// </summary>
        [JsonProperty]
        public int? AIASeqNum { get; set; }

        /// <summary>
        /// Gets or sets the BillingGroupNumber value.
        /// </summary>
        [JsonProperty]
        public int? BillingGroupNumber { get; set; }

        /// <summary>
        /// Gets or sets the HeaderSeqNum value.
        /// </summary>
        [JsonProperty]
        public int? HeaderSeqNum { get; set; }

        /// <summary>
        /// Gets or sets the CustLineSeqNum value.
        /// </summary>
        [JsonProperty]
        public int? CustLineSeqNum { get; set; }

        /// <summary>
        /// Gets or sets the Line_Num value.
        /// </summary>
        [JsonProperty]
        public short? Line_Num { get; set; }

        /// <summary>
        /// Gets or sets the Status value.
        /// </summary>
        [JsonProperty]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the Pr_Code value.
        /// </summary>
        [JsonProperty]
        public string Pr_Code { get; set; }

        /// <summary>
        /// Gets or sets the Style value.
        /// </summary>
        [JsonProperty]
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets the Color value.
        /// </summary>
        [JsonProperty]
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the Width value.
        /// </summary>
        [JsonProperty]
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the Qty value.
        /// </summary>
        [JsonProperty]
        public double Qty { get; set; }

        /// <summary>
        /// Gets or sets the Units value.
        /// </summary>
        [JsonProperty]
        public string Units { get; set; }

        /// <summary>
        /// Gets or sets the Price value.
        /// </summary>
        [JsonProperty]
        public double Price { get; set; }

        /// <summary>
        /// Gets or sets the Line_Tot value.
        /// </summary>
        [JsonProperty]
        public double Line_Tot { get; set; }

        /// <summary>
        /// Gets or sets the AIATotal value.
        /// </summary>
        [JsonProperty]
        public double AIATotal { get; set; }

        /// <summary>
        /// Gets or sets the DescripWork value.
        /// </summary>
        [JsonProperty]
        public string DescripWork { get; set; }

        /// <summary>
        /// Gets or sets the InsertedBy value.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or sets the InsertedDateTime value.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the LastChangedBy value.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or sets the LastChangedDateTime value.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Split value.
        /// </summary>
        [JsonProperty]
        public bool? Split { get; set; }

        /// <summary>
        /// Gets or sets the Stored value.
        /// </summary>
        [JsonProperty]
        public double Stored { get; set; }

        /// <summary>
        /// The generate model method.
        /// </summary>
        /// <returns>AIAOrderLines.</returns>
        public AIAOrderLines GenerateModel()
        {
            // The line is looked up by SeqNum and then every field is overwritten. A member left
            // out of the JSON replaces the stored value with null, zero or an empty string.
            AIAOrderLines aiaorderlines = AIAOrderLines.Get(this.SeqNum);
            if (aiaorderlines == null)
            {
                // When no line has this SeqNum, a new unsaved AIAOrderLines is used.
                aiaorderlines = new AIAOrderLines();
            }

            aiaorderlines.SeqNum = this.SeqNum;
            aiaorderlines.AIASeqNum = this.AIASeqNum;
            aiaorderlines.BillingGroupNumber = this.BillingGroupNumber;
            aiaorderlines.HeaderSeqNum = this.HeaderSeqNum;
            aiaorderlines.CustLineSeqNum = this.CustLineSeqNum;
            aiaorderlines.Line_Num = this.Line_Num;
            aiaorderlines.Status = this.Status;
            aiaorderlines.Pr_Code = this.Pr_Code;
            aiaorderlines.Style = this.Style;
            aiaorderlines.Color = this.Color;
            aiaorderlines.Width = this.Width;
            aiaorderlines.Qty = this.Qty;
            aiaorderlines.Units = this.Units;
            aiaorderlines.Price = this.Price;
            // Line_Tot and AIATotal are copied as sent and are not worked out from Qty or Price
            // here. A line with Qty 2 and Price 5 keeps whatever totals the JSON carried.
            aiaorderlines.Line_Tot = this.Line_Tot;
            aiaorderlines.AIATotal = this.AIATotal;
            aiaorderlines.DescripWork = this.DescripWork;
            // The audit fields come from the model unchanged. Nothing here sets the user or the
            // time.
            aiaorderlines.InsertedBy = this.InsertedBy;
            aiaorderlines.InsertedDateTime = this.InsertedDateTime;
            aiaorderlines.LastChangedBy = this.LastChangedBy;
            aiaorderlines.LastChangedDateTime = this.LastChangedDateTime;
            aiaorderlines.Split = this.Split;
            aiaorderlines.Stored = this.Stored;
            return aiaorderlines;
        }

        /// <summary>
        /// The to string method.
        /// </summary>
        /// <returns>A string containing the class name.</returns>
        public override string ToString()
        {
            return "AIAOrderLinesJsonModel";
        }

        /// <summary>
        /// The equals method.
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns>A bool value.</returns>
        public override bool Equals(object obj)
        {
            // Equality compares SeqNum alone, so different content with the same SeqNum counts as
            // equal. Unsaved lines at 0 all collide.
            return obj != null && obj is AIAOrderLinesJsonModel && (((AIAOrderLinesJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// The get hash code method.
        /// </summary>
        /// <returns>An int value.</returns>
        public override int GetHashCode()
        {
            // The hash is taken from SeqNum to agree with Equals, so keep SeqNum fixed while the
            // line is in a hashed collection.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// To json model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <returns>A list of jsonModel AIAOrderLinesJsonModel.</returns>
        public static List<AIAOrderLinesJsonModel> ToJsonModel(List<AIAOrderLines> models)
        {
            // A null input yields an empty list, never null. The output order follows the input.
            List<AIAOrderLinesJsonModel> jsonModels = new List<AIAOrderLinesJsonModel>();
            if (models != null)
            {
                foreach (AIAOrderLines eachModel in models)
                {
                    jsonModels.Add(new AIAOrderLinesJsonModel(eachModel));
                }
            }

            return jsonModels;
        }
    }
}
