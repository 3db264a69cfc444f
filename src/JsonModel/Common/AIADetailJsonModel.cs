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
    /// The AIADetailJsonModel class.
    /// </summary>
    [JsonObject]
    public class AIADetailJsonModel
    {
        /// <summary>
        /// Constructor of AIADetailJsonModel.
        /// </summary>
        [JsonConstructor()]
        private AIADetailJsonModel()
        {
            // Json.NET runs this private constructor first, so any member missing from the
            // incoming JSON keeps the default set here: zero for numbers, an empty string for B
            // and the audit names, and null for the audit times.
            this.SEQNUM = 0;
            this.AIASEQNUM = 0;
            this.B = "";
            this.C = 0;
            this.D = 0;
            this.E = 0;
            this.F = 0;
            this.G = 0;
            this.H = 0;
            this.I = 0;
            this.BILLINGGROUPSEQNUM = 0;
            this.CHANGEORDERSTHISBILLING = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor of AIADetailJsonModel.
        /// </summary>
        /// <param name="aiadetail">The AIADetail.</param>
        public AIADetailJsonModel(AIADetail aiadetail) : this()
        {
            // A null record gives a model with the private constructor's defaults, so SEQNUM is 0
            // and ToJsonModel never receives a null element.
            if (aiadetail != null)
            {
                this.SEQNUM = aiadetail.SEQNUM;
                this.AIASEQNUM = aiadetail.AIASEQNUM;
                this.B = aiadetail.B;
                this.C = aiadetail.C;
                this.D = aiadetail.D;
                this.E = aiadetail.E;
                this.F = aiadetail.F;
                this.G = aiadetail.G;
                this.H = aiadetail.H;
                this.I = aiadetail.I;
                this.BILLINGGROUPSEQNUM = aiadetail.BILLINGGROUPSEQNUM;
                this.CHANGEORDERSTHISBILLING = aiadetail.CHANGEORDERSTHISBILLING;
                this.InsertedBy = aiadetail.InsertedBy;
                this.InsertedDateTime = aiadetail.InsertedDateTime;
                this.LastChangedBy = aiadetail.LastChangedBy;
                this.LastChangedDateTime = aiadetail.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Gets or sets the SEQNUM value.
        /// </summary>
        [JsonProperty]
        public int SEQNUM { get; set; }

        /// <summary>
        /// Gets or sets the AIASEQNUM value.
        /// </summary>
        [JsonProperty]
        public int AIASEQNUM { get; set; }

        /// <summary>
        /// Gets or sets the B value.
        /// </summary>
        [JsonProperty]
        public string B { get; set; }

        /// <summary>
        /// Gets or sets the C value.
        /// </summary>
        [JsonProperty]
        public double C { get; set; }

        /// <summary>
        /// Gets or sets the D value.
        /// </summary>
        [JsonProperty]
        public double D { get; set; }

        /// <summary>
        /// Gets or sets the E value.
        /// </summary>
        [JsonProperty]
        public double E { get; set; }

        /// <summary>
        /// Gets or sets the F value.
        /// </summary>
        [JsonProperty]
        public double F { get; set; }

        /// <summary>
        /// Gets or sets the G value.
        /// </summary>
        [JsonProperty]
        public double G { get; set; }

        /// <summary>
        /// Gets or sets the H value.
        /// </summary>
        [JsonProperty]
        public double H { get; set; }

        /// <summary>
        /// Gets or sets the I value.
        /// </summary>
        [JsonProperty]
        public double I { get; set; }

        /// <summary>
        /// Gets or sets the BILLINGGROUPSEQNUM value.
        /// </summary>
        [JsonProperty]
        public int BILLINGGROUPSEQNUM { get; set; }

        /// <summary>
        /// Gets or sets the CHANGEORDERSTHISBILLING value.
        /// </summary>
        [JsonProperty]
        public double CHANGEORDERSTHISBILLING { get; set; }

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
        /// The generate model method.
        /// </summary>
        /// <returns>AIADetail.</returns>
        public AIADetail GenerateModel()
        {
            // An existing record is loaded by SEQNUM and every field is overwritten, so a model
            // built from partial JSON blanks or zeroes the fields that were missing.
            AIADetail aiadetail = AIADetail.Get(this.SEQNUM);
            if (aiadetail == null)
            {
                // When no record has this SEQNUM, a new one is built. It is not stored here, so
                // persisting it is the caller's job.
                aiadetail = new AIADetail();
            }

            aiadetail.SEQNUM = this.SEQNUM;
            aiadetail.AIASEQNUM = this.AIASEQNUM;
            aiadetail.B = this.B;
            aiadetail.C = this.C;
            aiadetail.D = this.D;
            aiadetail.E = this.E;
            aiadetail.F = this.F;
            aiadetail.G = this.G;
            aiadetail.H = this.H;
            aiadetail.I = this.I;
            aiadetail.BILLINGGROUPSEQNUM = this.BILLINGGROUPSEQNUM;
            aiadetail.CHANGEORDERSTHISBILLING = this.CHANGEORDERSTHISBILLING;
            // The audit fields are copied as received, so GenerateModel itself never stamps who or
            // when.
            aiadetail.InsertedBy = this.InsertedBy;
            aiadetail.InsertedDateTime = this.InsertedDateTime;
            aiadetail.LastChangedBy = this.LastChangedBy;
            aiadetail.LastChangedDateTime = this.LastChangedDateTime;
            return aiadetail;
        }

        /// <summary>
        /// The to string method.
        /// </summary>
        /// <returns>A string containing the class name.</returns>
        public override string ToString()
        {
            return "AIADetailJsonModel";
        }

        /// <summary>
        /// The equals method.
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns>A bool value.</returns>
        public override bool Equals(object obj)
        {
            // Equality looks only at SEQNUM. Two unsaved models that both hold 0 count as equal,
            // and one of them can vanish from a set or dictionary.
            return obj != null && obj is AIADetailJsonModel && (((AIADetailJsonModel)obj).SEQNUM == this.SEQNUM);
        }

        /// <summary>
        /// The get hash code method.
        /// </summary>
        /// <returns>An int value.</returns>
        public override int GetHashCode()
        {
            // The hash uses SEQNUM alone to stay consistent with Equals. Changing SEQNUM while the
            // model sits in a hashed collection makes it impossible to find.
            return this.SEQNUM.GetHashCode();
        }

        /// <summary>
        /// To json model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <returns>A list of jsonModel AIADetailJsonModel.</returns>
        public static List<AIADetailJsonModel> ToJsonModel(List<AIADetail> models)
        {
            // This always returns a list. A null input gives an empty list, and the output keeps
            // the input order.
            List<AIADetailJsonModel> jsonModels = new List<AIADetailJsonModel>();
            if (models != null)
            {
                foreach (AIADetail eachModel in models)
                {
                    jsonModels.Add(new AIADetailJsonModel(eachModel));
                }
            }

            return jsonModels;
        }
    }
}
