/*
 * Maps RangeEditDetail rows, a parameter name and value tied to a nullable header key, between the
 * model and JSON. Unlike the neighbouring models, its parameter fields default to null rather than
 * "", so absent and empty values stay distinguishable on the way in. GenerateModel copies
 * everything onto the model that RangeEditDetail.Get returns for SeqNum, or onto a new one when
 * Get returns null. SeqNum alone drives equality and hashing.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class RangeEditDetailJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this first. HeaderSeqNum, Parameter and ParameterValue start null while
        /// the audit names start "", so JSON that omits "Parameter" leaves it null, whereas an
        /// explicit "" stays "".
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private RangeEditDetailJsonModel()
        {
            this.SeqNum = 0;
            this.HeaderSeqNum = null;
            this.Parameter = null;
            this.ParameterValue = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Because this() runs first, a null source yields SeqNum 0 with a null header and null
        /// parameter fields.
        /// </summary>
        public RangeEditDetailJsonModel(Zenlavo.Model.Common.RangeEditDetail rangeeditdetail) : this()
        {
            if (rangeeditdetail != null)
            {
                this.SeqNum = rangeeditdetail.SeqNum;
                this.HeaderSeqNum = rangeeditdetail.HeaderSeqNum;
                this.Parameter = rangeeditdetail.Parameter;
                this.ParameterValue = rangeeditdetail.ParameterValue;
                this.InsertedBy = rangeeditdetail.InsertedBy;
                this.InsertedDateTime = rangeeditdetail.InsertedDateTime;
                this.LastChangedBy = rangeeditdetail.LastChangedBy;
                this.LastChangedDateTime = rangeeditdetail.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Nullable, so a detail can exist with no header; JSON null and an omitted property both
        /// end as null here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public Int32 ?HeaderSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Parameter { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ParameterValue { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Overwrites every property on the fetched or new model. A null HeaderSeqNum from the JSON
        /// therefore clears any header the fetched model had.
        /// </summary>
        public Zenlavo.Model.Common.RangeEditDetail GenerateModel()
        {
            Zenlavo.Model.Common.RangeEditDetail model = Zenlavo.Model.Common.RangeEditDetail.Get(this.SeqNum);

            if (model == null)
                model = new Zenlavo.Model.Common.RangeEditDetail();
            model.SeqNum = this.SeqNum;
            model.HeaderSeqNum = this.HeaderSeqNum;
            model.Parameter = this.Parameter;
            model.ParameterValue = this.ParameterValue;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }
        public override string ToString()
        {
            return "RangeEditDetailJsonModel";
        }
        /// <summary>
        /// Only SeqNum is compared, so details with different parameters but the same SeqNum are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is RangeEditDetailJsonModel &&
                   ((RangeEditDetailJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Each null element becomes a default entry with null
        /// parameter fields rather than being dropped.
        /// </summary>
        public static List<RangeEditDetailJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RangeEditDetail> models)
        {
            List<RangeEditDetailJsonModel> result = new List<RangeEditDetailJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RangeEditDetailJsonModel(model));
                }
            }
            return result;
        }
    }
}
