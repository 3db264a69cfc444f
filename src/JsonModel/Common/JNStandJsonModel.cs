/*
 * Carries a JNStand record to and from JSON. One constructor copies a JNStand into this shape for
 * Json.NET to write out, and GenerateModel copies a deserialized instance back onto the JNStand
 * that Get returns for RecNo, or onto a new one. Both directions start from the same defaults, set
 * in the private constructor that every path runs first. ToJsonModel converts a whole list at
 * once, and RecNo alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Only members marked JsonProperty are serialized, so the JSON shape is exactly the property
    /// list below; the three Date members differ from the rest only by their converter.
    /// </summary>
    [JsonObject]
    public class JNStandJsonModel
    {
        /// <summary>
        /// Json.NET picks this constructor because of JsonConstructor, even though it is private,
        /// and then assigns each property found in the JSON through its setter. Any property
        /// missing from the input keeps the default set here: zero, empty string or null.
        /// </summary>
        [JsonConstructor] private JNStandJsonModel()
        {
            this.RecNo = 0;
            this.Act_Code = "";
            this.Act_Name = "";
            this.Sub_Act = 0;
            this.Debit = 0;
            this.Credit = 0;
            this.Description = "";
            this.Op_ID = "";
            // Trans_Date, LastPostedDate and StartDate are Date values read and written through
            // ZenlavoDateConverter, not the default DateTime handling.
            this.Trans_Date = null;
            this.Comment = "";
            this.Store_Loc = 0;
            // new Nullable<int>() is the same as null, so RecOrder starts with no value rather
            // than 0; InsertedDateTime and LastChangedDateTime below start the same way.
            this.RecOrder = new Nullable<int>();
            this.PostType = 0;
            this.ControlPostAmtDebit = 0;
            this.ControlPostAmtCredit = 0;
            this.LastPostedAmtDebit = 0;
            this.LastPostedAmtCredit = 0;
            this.TotalPostedAmtDebit = 0;
            this.TotalPostedAmtCredit = 0;
            this.PostFreq = 0;
            this.PostedCount = 0;
            this.LastPostedDate = null;
            this.StartDate = null;
            this.InsertedBy = "";
            this.InsertedDateTime = new Nullable<DateTime>();
            this.LastChangedBy = "";
            this.LastChangedDateTime = new Nullable<DateTime>();
        }

        /// <summary>
        /// Runs the private constructor first, so a null JNStand yields a model holding only those
        /// defaults (RecNo 0, empty strings, null dates) instead of throwing.
        /// </summary>
        public JNStandJsonModel(Model.Common.JNStand jnstand)
        : this()
        {
            if (jnstand != null)
            {
                // Each value is copied one for one under the same name, with no conversion,
                // rounding or check.
                this.RecNo = jnstand.RecNo;
                this.Act_Code = jnstand.Act_Code;
                this.Act_Name = jnstand.Act_Name;
                this.Sub_Act = jnstand.Sub_Act;
                this.Debit = jnstand.Debit;
                this.Credit = jnstand.Credit;
                this.Description = jnstand.Description;
                this.Op_ID = jnstand.Op_ID;
                this.Trans_Date = jnstand.Trans_Date;
                this.Comment = jnstand.Comment;
                this.Store_Loc = jnstand.Store_Loc;
                this.RecOrder = jnstand.RecOrder;
                this.PostType = jnstand.PostType;
                this.ControlPostAmtDebit = jnstand.ControlPostAmtDebit;
                this.ControlPostAmtCredit = jnstand.ControlPostAmtCredit;
                this.LastPostedAmtDebit = jnstand.LastPostedAmtDebit;
                this.LastPostedAmtCredit = jnstand.LastPostedAmtCredit;
                this.TotalPostedAmtDebit = jnstand.TotalPostedAmtDebit;
                this.TotalPostedAmtCredit = jnstand.TotalPostedAmtCredit;
                this.PostFreq = jnstand.PostFreq;
                this.PostedCount = jnstand.PostedCount;
                this.LastPostedDate = jnstand.LastPostedDate;
                this.StartDate = jnstand.StartDate;
                this.InsertedBy = jnstand.InsertedBy;
                this.InsertedDateTime = jnstand.InsertedDateTime;
                this.LastChangedBy = jnstand.LastChangedBy;
                this.LastChangedDateTime = jnstand.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// RecNo is the key: Equals, GetHashCode and the lookup in GenerateModel all go by it
        /// alone.
        /// </summary>
        [JsonProperty] public int RecNo { get; set; }
        [JsonProperty] public string Act_Code { get; set; }
        [JsonProperty] public string Act_Name { get; set; }
        [JsonProperty] public int Sub_Act { get; set; }
        [JsonProperty] public double Debit { get; set; }
        [JsonProperty] public double Credit { get; set; }
        [JsonProperty] public string Description { get; set; }
        [JsonProperty] public string Op_ID { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date Trans_Date { get; set; }
        [JsonProperty] public string Comment { get; set; }
        [JsonProperty] public int Store_Loc { get; set; }
        [JsonProperty] public Nullable<int> RecOrder { get; set; }

        [JsonProperty] public int PostType { get; set; }
        [JsonProperty] public double ControlPostAmtDebit { get; set; }
        [JsonProperty] public double ControlPostAmtCredit { get; set; }
        [JsonProperty] public double LastPostedAmtDebit { get; set; }
        [JsonProperty] public double LastPostedAmtCredit { get; set; }
        [JsonProperty] public double TotalPostedAmtDebit { get; set; }
        [JsonProperty] public double TotalPostedAmtCredit { get; set; }
        [JsonProperty] public int PostFreq { get; set; }
        [JsonProperty] public int PostedCount { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date LastPostedDate { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date StartDate { get; set; }

        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }

        /// <summary>
        /// Asks JNStand.Get for the record whose RecNo matches, and uses a fresh JNStand if Get
        /// returns null. Either way every property, RecNo and the audit fields included, is then
        /// overwritten from this model. Values the fetched object held are replaced, not merged.
        /// </summary>
        public Model.Common.JNStand GenerateModel()
        {
            Model.Common.JNStand jnstand = Model.Common.JNStand.Get(this.RecNo);
            if (jnstand == null)
            {
                jnstand = new Model.Common.JNStand();
            }
            jnstand.RecNo = this.RecNo;
            jnstand.Act_Code = this.Act_Code;
            jnstand.Act_Name = this.Act_Name;
            jnstand.Sub_Act = this.Sub_Act;
            jnstand.Debit = this.Debit;
            jnstand.Credit = this.Credit;
            jnstand.Description = this.Description;
            jnstand.Op_ID = this.Op_ID;
            jnstand.Trans_Date = this.Trans_Date;
            jnstand.Comment = this.Comment;
            jnstand.Store_Loc = this.Store_Loc;
            jnstand.RecOrder = this.RecOrder;
            jnstand.PostType = this.PostType;
            jnstand.ControlPostAmtDebit = this.ControlPostAmtDebit;
            jnstand.ControlPostAmtCredit = this.ControlPostAmtCredit;
            jnstand.LastPostedAmtDebit = this.LastPostedAmtDebit;
            jnstand.LastPostedAmtCredit = this.LastPostedAmtCredit;
            jnstand.TotalPostedAmtDebit = this.TotalPostedAmtDebit;
            jnstand.TotalPostedAmtCredit = this.TotalPostedAmtCredit;
            jnstand.PostFreq = this.PostFreq;
            jnstand.PostedCount = this.PostedCount;
            jnstand.LastPostedDate = this.LastPostedDate;
            jnstand.StartDate = this.StartDate;
            jnstand.InsertedBy = this.InsertedBy;
            jnstand.InsertedDateTime = this.InsertedDateTime;
            jnstand.LastChangedBy = this.LastChangedBy;
            jnstand.LastChangedDateTime = this.LastChangedDateTime;

            return jnstand;
        }

        public override string ToString() { return "JNStandJsonModel"; }

        /// <summary>
        /// Two models are equal when their RecNo values match, whatever their other fields hold.
        /// For example, two models built from null both have RecNo 0 and so compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is JNStandJsonModel
                && (((JNStandJsonModel)obj).RecNo == this.RecNo);
        }

        /// <summary>
        /// Hashes RecNo only, matching Equals, so that equal models land in the same bucket of a
        /// dictionary or hash set.
        /// </summary>
        public override int GetHashCode() { return this.RecNo.GetHashCode(); }

        /// <summary>
        /// Returns an empty list, never null, when models is null. Otherwise it returns one model
        /// per element in the same order, and a null element becomes a default-filled model through
        /// the constructor's null check.
        /// </summary>
        public static List<JNStandJsonModel> ToJsonModel(List<Model.Common.JNStand> models)
        {
            List<JNStandJsonModel> jsonmodels = new List<JNStandJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.JNStand model in models)
                {
                    jsonmodels.Add(new JNStandJsonModel(model));
                }
            }
            return jsonmodels;
        }
    }
}
