/*
 * Moves a perpetual transaction entry between Model.Common.Perpetual and JSON, renaming the
 * model's DedSeqNum and TransDate to DeductionSeqNum and TransactionDate on the JSON side. The
 * model-taking constructor and ToJsonModel convert outward. GenerateModel converts back by asking
 * Perpetual.Get for an instance with the same SeqNum and then overwriting its fields. Equality and
 * hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PerpetualJsonModel
    {
        /// <summary>
        /// These defaults apply before Newtonsoft fills the properties found in the JSON, so absent
        /// dates stay null and absent strings stay empty.
        /// </summary>
        [JsonConstructor]
        private PerpetualJsonModel()
        {
            SeqNum = 0;
            DeductionSeqNum = 0;
            TransactionDate = null;
            Amount = 0.00;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public PerpetualJsonModel(Model.Common.Perpetual perpetual) : this()
        {
            if (perpetual != null)
            {
                SeqNum = perpetual.SeqNum;
                DeductionSeqNum = perpetual.DedSeqNum;
                TransactionDate = perpetual.TransDate;
                Amount = perpetual.Amount;
                Description = perpetual.Description;
                InsertedBy = perpetual.InsertedBy;
                InsertedDateTime = perpetual.InsertedDateTime;
                LastChangedBy = perpetual.LastChangedBy;
                LastChangedDateTime = perpetual.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int DeductionSeqNum { get; set; }

        /// <summary>
        /// Date is a model type rather than DateTime, so ZenlavoDateConverter handles its JSON
        /// form. The audit timestamps below are plain nullable DateTime.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date TransactionDate { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Model.Common.Perpetual GenerateModel()
        {
            // If Get returns an object, that instance is updated in place and returned; if it
            // returns null, a new one is made. Either way, all nine fields, including the audit
            // fields, are taken from this JSON object.
            var model = Model.Common.Perpetual.Get(SeqNum);
            if (model == null)
                model = new Model.Common.Perpetual();

            model.SeqNum = SeqNum;
            model.DedSeqNum = DeductionSeqNum;
            model.TransDate = TransactionDate;
            model.Amount = Amount;
            model.Description = Description;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "PerpetualJsonModel";
        }

        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is PerpetualJsonModel &&
                   ((PerpetualJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list rather than null. A null element still adds an entry,
        /// because the constructor leaves a null argument at its defaults, so three inputs give
        /// three outputs.
        /// </summary>
        public static List<PerpetualJsonModel> ToJsonModel(List<Model.Common.Perpetual> models)
        {
            List<PerpetualJsonModel> jsonModels = new List<PerpetualJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.Perpetual m in models)
                {
                    jsonModels.Add(new PerpetualJsonModel(m));
                }
            }

            return jsonModels;
        }
    }
}
