/*
 * Converts ProvWageDeters records to and from JSON, changing two things on the way. The model's
 * Inactive flag is exposed as its negation, Active, and the model's WDNumber is exposed as
 * WageDeterminationsNumber. The start and end dates use the model's own Date type and pass through
 * a custom converter. GenerateModel applies incoming values onto the model that ProvWageDeters.Get
 * returns for SeqNum, or onto a new one, and SeqNum alone defines equality.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ProvWageDetersJsonModel
    {
        /// <summary>
        /// Newtonsoft seeds these defaults before it assigns the JSON values. Active starts true,
        /// and both dates start null, so omitted dates arrive in the model as null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ProvWageDetersJsonModel()
        {
            this.SeqNum = 0;
            this.Active = true;
            this.Type = false;
            this.WageDeterminationsNumber = "";
            this.StartDate = null;
            this.EndDate = null;
            this.Revision = "";
            this.UnionSeqNum = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the defaults, so a null source becomes an active record with null dates and
        /// SeqNum 0.
        /// </summary>
        public ProvWageDetersJsonModel(Zenlavo.Model.Common.ProvWageDeters provwagedeters) : this()
        {
            if (provwagedeters != null)
            {
                this.SeqNum = provwagedeters.SeqNum;
                // Inverted flag: a model with Inactive true is serialized with Active false.
                this.Active = !provwagedeters.Inactive;
                this.Type = provwagedeters.Type;
                // The JSON name differs from the model's WDNumber, so renaming either side means
                // updating this line and its counterpart in GenerateModel.
                this.WageDeterminationsNumber = provwagedeters.WDNumber;
                this.StartDate = provwagedeters.StartDate;
                this.EndDate = provwagedeters.EndDate;
                this.Revision = provwagedeters.Revision;
                this.UnionSeqNum = provwagedeters.UnionSeqNum;
                this.InsertedBy = provwagedeters.InsertedBy;
                this.InsertedDateTime = provwagedeters.InsertedDateTime;
                this.LastChangedBy = provwagedeters.LastChangedBy;
                this.LastChangedDateTime = provwagedeters.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; set; }
        /// <summary>
        /// Type is a bool for this model.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public bool Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string WageDeterminationsNumber { get; set; }
        /// <summary>
        /// Date values go through ZenlavoDateConverter rather than Newtonsoft's default handling;
        /// both dates need it so they read and write the same way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date StartDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date EndDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Revision { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int UnionSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Overwrites every property on the model that Get returns, or on a new one when Get
        /// returns null. Dates, audit fields and SeqNum all come from this object, so omitted JSON
        /// values replace existing ones with the defaults.
        /// </summary>
        public Zenlavo.Model.Common.ProvWageDeters GenerateModel()
        {
            Zenlavo.Model.Common.ProvWageDeters model = Zenlavo.Model.Common.ProvWageDeters.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.ProvWageDeters();
            model.SeqNum = this.SeqNum;
            // Reverses the constructor's negation. Changing only one side would flip the active
            // state on every round trip.
            model.Inactive = !this.Active;
            model.Type = this.Type;
            // Maps the JSON name back onto WDNumber, the counterpart of the rename in the public
            // constructor.
            model.WDNumber = this.WageDeterminationsNumber;
            model.StartDate = this.StartDate;
            model.EndDate = this.EndDate;
            model.Revision = this.Revision;
            model.UnionSeqNum = this.UnionSeqNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "ProvWageDetersJsonModel";
        }
        /// <summary>
        /// Equal whenever SeqNum matches, regardless of dates or revision; two default records with
        /// SeqNum 0 are also equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ProvWageDetersJsonModel &&
                   ((ProvWageDetersJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and null elements become default entries, so the output
        /// count equals the input count.
        /// </summary>
        public static List<ProvWageDetersJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProvWageDeters> models)
        {
            List<ProvWageDetersJsonModel> result = new List<ProvWageDetersJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new ProvWageDetersJsonModel(model));
                }
            }
            return result;
        }
    }
}
