/*
 * Carries ProvUnionCodes records, a SeqNum with code, local and audit fields, between the model
 * and JSON. The model's Inactive flag is presented to JSON as Active by negation in the public
 * constructor and negated back in GenerateModel. GenerateModel writes onto the model that
 * ProvUnionCodes.Get returns for SeqNum, or onto a new one when Get returns null. Equality and
 * hashing use SeqNum alone.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ProvUnionCodesJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this to seed defaults. Because Active starts true, JSON without an
        /// "Active" property produces a model with Inactive false.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ProvUnionCodesJsonModel()
        {
            this.SeqNum = 0;
            this.Active = true;
            this.Code = "";
            this.Local = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Runs this() first, so a null source yields the default, active object instead of
        /// throwing.
        /// </summary>
        public ProvUnionCodesJsonModel(Zenlavo.Model.Common.ProvUnionCodes provunioncodes) : this()
        {
            if (provunioncodes != null)
            {
                this.SeqNum = provunioncodes.SeqNum;
                // The flag is inverted: Inactive true on the model shows as Active false in JSON.
                this.Active = !provunioncodes.Inactive;
                this.Code = provunioncodes.Code;
                this.Local = provunioncodes.Local;
                this.InsertedBy = provunioncodes.InsertedBy;
                this.InsertedDateTime = provunioncodes.InsertedDateTime;
                this.LastChangedBy = provunioncodes.LastChangedBy;
                this.LastChangedDateTime = provunioncodes.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Code { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Local { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Every property is overwritten on the fetched or new model, so values the JSON omitted
        /// become "" or null rather than keeping what Get returned.
        /// </summary>
        public Zenlavo.Model.Common.ProvUnionCodes GenerateModel()
        {
            Zenlavo.Model.Common.ProvUnionCodes model = Zenlavo.Model.Common.ProvUnionCodes.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.ProvUnionCodes();
            model.SeqNum = this.SeqNum;
            // Reverses the negation in the public constructor. Both lines must change together, or
            // a round trip flips the active state.
            model.Inactive = !this.Active;
            model.Code = this.Code;
            model.Local = this.Local;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "ProvUnionCodesJsonModel";
        }
        /// <summary>
        /// SeqNum is the only field compared, so two codes with the same SeqNum are equal even if
        /// Code differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ProvUnionCodesJsonModel &&
                   ((ProvUnionCodesJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and a null element becomes a default entry, so the
        /// output count matches the input count.
        /// </summary>
        public static List<ProvUnionCodesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProvUnionCodes> models)
        {
            List<ProvUnionCodesJsonModel> result = new List<ProvUnionCodesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new ProvUnionCodesJsonModel(model));
                }
            }
            return result;
        }
    }
}
