/*
 * Carries Comp records between the domain model and JSON for Newtonsoft.Json, copying Code, Desc,
 * Rate, the audit fields and SeqNum unchanged in both directions. The public constructor and
 * ToJsonModel build JSON objects from models. GenerateModel writes the values back onto the model
 * found by SeqNum or onto a new one.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [JsonObject]
    public class CompJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so fields missing from the JSON stay as empty strings,
        /// zero or null. A null model passed to the public constructor keeps these values too.
        /// </summary>
        [JsonConstructor]
        private CompJsonModel()
        {
            this.Code = "";
            this.Desc = "";
            this.Rate = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = default(DateTime?);
            this.LastChangedBy = "";
            this.LastChangedDateTime = default(DateTime?);
            this.SeqNum = 0;
        }

        public CompJsonModel(Zenlavo.Model.Common.Comp comp)
            : this()
        {
            if (comp != null)
            {
                this.Code = comp.Code;
                this.Desc = comp.Desc;
                this.Rate = comp.Rate;
                this.InsertedBy = comp.InsertedBy;
                this.InsertedDateTime = comp.InsertedDateTime;
                this.LastChangedBy = comp.LastChangedBy;
                this.LastChangedDateTime = comp.LastChangedDateTime;
                this.SeqNum = comp.SeqNum;

            }
        }

        [JsonProperty]
        public string Code { get; set; }

        [JsonProperty]
        public string Desc { get; set; }

        [JsonProperty]
        public double Rate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Rate is copied as it is, with no percent scaling, unlike the commission percentages in
        /// CommJsonModel. When Get returns a model for SeqNum, that object is changed in place and
        /// returned; otherwise a new one is filled.
        /// </summary>
        public Zenlavo.Model.Common.Comp GenerateModel()
        {
            Zenlavo.Model.Common.Comp model = Zenlavo.Model.Common.Comp.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.Comp();
            }

            model.Code = this.Code;
            model.Desc = this.Desc;
            model.Rate = this.Rate;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.SeqNum = this.SeqNum;

            return model;
        }

        public override string ToString()
        {
            return "CompJsonModel";
        }

        /// <summary>
        /// Equality and hashing use only SeqNum, so two objects with different Code or Rate values
        /// but the same SeqNum are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Zenlavo.JsonModel.Common.CompJsonModel && ((Zenlavo.JsonModel.Common.CompJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Each element, including a null one, becomes one JSON
        /// object in the same order.
        /// </summary>
        public static List<Zenlavo.JsonModel.Common.CompJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Comp> models)
        {
            List<Zenlavo.JsonModel.Common.CompJsonModel> list = new List<Zenlavo.JsonModel.Common.CompJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Comp model in models)
                {
                    list.Add(new Zenlavo.JsonModel.Common.CompJsonModel(model));
                }
            }

            return list;
        }
    }
}
