/*
 * Moves ProvSkills records between the model layer and JSON, reshaping one field on the way. The
 * model's Inactive flag appears in JSON as its opposite, Active: the public constructor negates it
 * going out, and GenerateModel negates it again coming back. Incoming JSON is built through the
 * private constructor's defaults, then applied by GenerateModel onto the model that ProvSkills.Get
 * returns for SeqNum, or onto a new one. SeqNum is the sole basis for Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class ProvSkillsJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this before setting the properties present in the JSON. Active starts
        /// true, unlike the false defaults elsewhere, so JSON that omits "Active" ends up as
        /// Inactive false once GenerateModel runs.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ProvSkillsJsonModel()
        {
            this.SeqNum = 0;
            this.Active = true;
            this.StoreCode = 0;
            this.PrCode = "";
            this.Type = false;
            this.SkillLevel = "";
            this.SkillCode = "";
            this.Description = "";
            this.UnionCode = "";
            this.UnionLocal = "";
            this.Seniority = "";
            this.BasePrcnt = 0.0;
            this.FringePrcnt = 0.0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// The null check relies on the defaults already set by this(). A null ProvSkills becomes
        /// an active, empty skill with SeqNum 0.
        /// </summary>
        public ProvSkillsJsonModel(Zenlavo.Model.Common.ProvSkills provskills) : this()
        {
            if (provskills != null)
            {
                this.SeqNum = provskills.SeqNum;
                // The model stores the negative flag and JSON exposes the positive one. For
                // example, Inactive true becomes Active false here, and GenerateModel turns it
                // back into Inactive true.
                this.Active = !provskills.Inactive;
                this.StoreCode = provskills.StoreCode;
                this.PrCode = provskills.PrCode;
                this.Type = provskills.Type;
                this.SkillLevel = provskills.SkillLevel;
                this.SkillCode = provskills.SkillCode;
                this.Description = provskills.Description;
                this.UnionCode = provskills.UnionCode;
                this.UnionLocal = provskills.UnionLocal;
                this.Seniority = provskills.Seniority;
                this.BasePrcnt = provskills.BasePrcnt;
                this.FringePrcnt = provskills.FringePrcnt;
                this.InsertedBy = provskills.InsertedBy;
                this.InsertedDateTime = provskills.InsertedDateTime;
                this.LastChangedBy = provskills.LastChangedBy;
                this.LastChangedDateTime = provskills.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int StoreCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PrCode { get; set; }
        /// <summary>
        /// Type is a bool in this model, while ProvRates uses a byte for its Type; the two are not
        /// interchangeable.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public bool Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SkillLevel { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SkillCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string UnionCode { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string UnionLocal { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Seniority { get; set; }
        /// <summary>
        /// BasePrcnt and FringePrcnt are copied as plain doubles with no scaling in either
        /// direction, so whatever scale the model uses is exactly what JSON clients see.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public double BasePrcnt { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double FringePrcnt { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Looks up the existing model by SeqNum and falls back to a new instance when Get returns
        /// null. It then overwrites every property, so the result reflects this object completely,
        /// including audit fields.
        /// </summary>
        public Zenlavo.Model.Common.ProvSkills GenerateModel()
        {
            Zenlavo.Model.Common.ProvSkills model = Zenlavo.Model.Common.ProvSkills.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.ProvSkills();
            model.SeqNum = this.SeqNum;
            // This negation must stay paired with the one in the public constructor. If only one
            // side is changed, every round trip flips the record's active state.
            model.Inactive = !this.Active;
            model.StoreCode = this.StoreCode;
            model.PrCode = this.PrCode;
            model.Type = this.Type;
            model.SkillLevel = this.SkillLevel;
            model.SkillCode = this.SkillCode;
            model.Description = this.Description;
            model.UnionCode = this.UnionCode;
            model.UnionLocal = this.UnionLocal;
            model.Seniority = this.Seniority;
            model.BasePrcnt = this.BasePrcnt;
            model.FringePrcnt = this.FringePrcnt;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "ProvSkillsJsonModel";
        }
        /// <summary>
        /// Compares SeqNum only. Two skills with different codes but the same SeqNum are equal, as
        /// are any two still at the default 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is ProvSkillsJsonModel &&
                   ((ProvSkillsJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list. A null element is not skipped but becomes an active
        /// default entry, so the output count equals the input count.
        /// </summary>
        public static List<ProvSkillsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProvSkills> models)
        {
            List<ProvSkillsJsonModel> result = new List<ProvSkillsJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new ProvSkillsJsonModel(model));
                }
            }
            return result;
        }
    }
}
