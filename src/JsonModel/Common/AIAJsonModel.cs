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
    /// The AIAJsonModel class.
    /// </summary>
    [JsonObject]
    public class AIAJsonModel
    {
        /// <summary>
        /// Constructor of AIAJsonModel.
        /// </summary>
        [JsonConstructor()]
        private AIAJsonModel()
        {
            // Json.NET calls this private constructor before filling members, so absent JSON
            // members keep these defaults. ApprovedBy starts as null, unlike the empty-string
            // names.
            this.SEQNUM = 0;
            this.BILLINGGROUPSEQNUM = 0;
            this.DATECREATED = null;
            this.TIMECREATED = 0;
            this.PERIODTO = "";
            this.APPLICATIONNUMBER = 0;
            this.APPLICATIONDATE = null;
            this.ApprovedDate = null;
            this.ApprovedBy = null;
            this.PrintDate = null;
            this.DeletedDate = null;
            this.FinalAIA = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor of AIAJsonModel.
        /// </summary>
        /// <param name="aia">The AIA.</param>
        public AIAJsonModel(AIA aia) : this()
        {
            // A null AIA leaves every default in place, including SEQNUM 0 and FinalAIA false.
            if (aia != null)
            {
                this.SEQNUM = aia.SEQNUM;
                this.BILLINGGROUPSEQNUM = aia.BILLINGGROUPSEQNUM;
                // The Date fields are assigned directly, not rebuilt, so whether model and record
                // share one Date depends on Date being a class or a struct.
                this.DATECREATED = aia.DATECREATED;
                this.TIMECREATED = aia.TIMECREATED;
                this.PERIODTO = aia.PERIODTO;
                this.APPLICATIONNUMBER = aia.APPLICATIONNUMBER;
                this.APPLICATIONDATE = aia.APPLICATIONDATE;
                this.ApprovedDate = aia.ApprovedDate;
                this.ApprovedBy = aia.ApprovedBy;
                this.PrintDate = aia.PrintDate;
                this.DeletedDate = aia.DeletedDate;
                this.FinalAIA = aia.FinalAIA;
                this.InsertedBy = aia.InsertedBy;
                this.InsertedDateTime = aia.InsertedDateTime;
                this.LastChangedBy = aia.LastChangedBy;
                this.LastChangedDateTime = aia.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Gets or sets the SEQNUM value.
        /// </summary>
        [JsonProperty]
        public int SEQNUM { get; set; }

        /// <summary>
        /// Gets or sets the BILLINGGROUPSEQNUM value.
        /// </summary>
        [JsonProperty]
        public int BILLINGGROUPSEQNUM { get; set; }

        /// <summary>
        /// Gets or sets the DATECREATED value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DATECREATED { get; set; }

        /// <summary>
        /// Gets or sets the TIMECREATED value.
        /// </summary>
        [JsonProperty]
        public int TIMECREATED { get; set; }

        /// <summary>
        /// Gets or sets the PERIODTO value.
        /// </summary>
        [JsonProperty]
        public string PERIODTO { get; set; }

        /// <summary>
        /// Gets or sets the APPLICATIONNUMBER value.
        /// </summary>
        [JsonProperty]
        public int APPLICATIONNUMBER { get; set; }

        /// <summary>
        /// Gets or sets the APPLICATIONDATE value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date APPLICATIONDATE { get; set; }

        /// <summary>
        /// Gets or sets the ApprovedDate value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApprovedDate { get; set; }

        /// <summary>
        /// Gets or sets the ApprovedBy value.
        /// </summary>
        [JsonProperty]
        public string ApprovedBy { get; set; }

        /// <summary>
        /// Gets or sets the PrintDate value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PrintDate { get; set; }

        /// <summary>
        /// Gets or sets the DeletedDate value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeletedDate { get; set; }

        /// <summary>
        /// Gets or sets the FinalAIA value.
        /// </summary>
        [JsonProperty]
        public bool FinalAIA { get; set; }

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
        /// <returns>AIA.</returns>
        public AIA GenerateModel()
        {
            // The record is fetched by SEQNUM and then fully overwritten from this model. A
            // missing DeletedDate or ApprovedDate in the JSON therefore clears the stored value.
            AIA aia = AIA.Get(this.SEQNUM);
            if (aia == null)
            {
                // With no match, a new AIA is built and is not saved here.
                aia = new AIA();
            }

            aia.SEQNUM = this.SEQNUM;
            aia.BILLINGGROUPSEQNUM = this.BILLINGGROUPSEQNUM;
            aia.DATECREATED = this.DATECREATED;
            aia.TIMECREATED = this.TIMECREATED;
            aia.PERIODTO = this.PERIODTO;
            aia.APPLICATIONNUMBER = this.APPLICATIONNUMBER;
            aia.APPLICATIONDATE = this.APPLICATIONDATE;
            aia.ApprovedDate = this.ApprovedDate;
            aia.ApprovedBy = this.ApprovedBy;
            aia.PrintDate = this.PrintDate;
            aia.DeletedDate = this.DeletedDate;
            // FinalAIA is a bool with a false default, so omitting it from the JSON sets the
            // record to false.
            aia.FinalAIA = this.FinalAIA;
            aia.InsertedBy = this.InsertedBy;
            aia.InsertedDateTime = this.InsertedDateTime;
            aia.LastChangedBy = this.LastChangedBy;
            aia.LastChangedDateTime = this.LastChangedDateTime;
            return aia;
        }

        /// <summary>
        /// The to string method.
        /// </summary>
        /// <returns>A string containing the class name.</returns>
        public override string ToString()
        {
            return "AIAJsonModel";
        }

        /// <summary>
        /// The equals method.
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns>A bool value.</returns>
        public override bool Equals(object obj)
        {
            // Only SEQNUM decides equality, so two new models both at 0 are treated as the same
            // item.
            return obj != null && obj is AIAJsonModel && (((AIAJsonModel)obj).SEQNUM == this.SEQNUM);
        }

        /// <summary>
        /// The get hash code method.
        /// </summary>
        /// <returns>An int value.</returns>
        public override int GetHashCode()
        {
            // The hash matches the SEQNUM-only Equals, so SEQNUM must not change while the model
            // is a key.
            return this.SEQNUM.GetHashCode();
        }

        /// <summary>
        /// To json model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <returns>A list of jsonModel AIAJsonModel.</returns>
        public static List<AIAJsonModel> ToJsonModel(List<AIA> models)
        {
            // A null list gives an empty result. Otherwise there is one model per record, in the
            // same order.
            List<AIAJsonModel> jsonModels = new List<AIAJsonModel>();
            if (models != null)
            {
                foreach (AIA eachModel in models)
                {
                    jsonModels.Add(new AIAJsonModel(eachModel));
                }
            }

            return jsonModels;
        }
    }
}
