/*
 * Carries one product-cost run-date record between Zenlavo.Model.Common.ProdCostRunDate and JSON.
 * The copy constructor and ToJsonModel fill it from models. Json.NET fills it through the private
 * constructor, and GenerateModel copies it onto the object ProdCostRunDate.Get returns for SeqNum,
 * or onto a new one. SeqNum alone drives lookup, equality and hashing.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

#endregion

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ProdCostRunDateJsonModel
    {
        #region Constructors

        /// <summary>
        /// Values the JSON omits keep these defaults. LastRunDate and both audit timestamps stay
        /// null, and strings stay empty.
        /// </summary>
        [JsonConstructor]
        private ProdCostRunDateJsonModel()
        {
            this.SeqNum = 0;
            this.LastRunDate = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        public ProdCostRunDateJsonModel(Zenlavo.Model.Common.ProdCostRunDate prodcostrundate) : this()
        {
            if (prodcostrundate != null)
            {
                this.SeqNum = prodcostrundate.SeqNum;
                this.LastRunDate = prodcostrundate.LastRunDate;
                this.InsertedBy = prodcostrundate.InsertedBy;
                this.InsertedDateTime = prodcostrundate.InsertedDateTime;
                this.LastChangedBy = prodcostrundate.LastChangedBy;
                this.LastChangedDateTime = prodcostrundate.LastChangedDateTime;
            }
        }

        #endregion

        #region Fields/Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// LastRunDate is a Date written and read through ZenlavoDateConverter, while the audit
        /// timestamps use Json.NET's default DateTime handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastRunDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Every property, the audit fields included, overwrites the fetched object's values. A
        /// body without LastRunDate therefore returns a model whose LastRunDate is null.
        /// </summary>
        public Zenlavo.Model.Common.ProdCostRunDate GenerateModel()
        {
            Zenlavo.Model.Common.ProdCostRunDate jsonProdCostRunDate = Zenlavo.Model.Common.ProdCostRunDate.Get(this.SeqNum);
            if (jsonProdCostRunDate == null)
            {
                jsonProdCostRunDate = new Zenlavo.Model.Common.ProdCostRunDate();
            }

            jsonProdCostRunDate.SeqNum = this.SeqNum;
            jsonProdCostRunDate.LastRunDate = this.LastRunDate;
            jsonProdCostRunDate.InsertedBy = this.InsertedBy;
            jsonProdCostRunDate.InsertedDateTime = this.InsertedDateTime;
            jsonProdCostRunDate.LastChangedBy = this.LastChangedBy;
            jsonProdCostRunDate.LastChangedDateTime = this.LastChangedDateTime;

            return jsonProdCostRunDate;
        }

        public override string ToString()
        {
            return "ProdCostRunDateJsonModel";
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is ProdCostRunDateJsonModel && ((ProdCostRunDateJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null list gives an empty list, and a null element gives a defaulted entry with SeqNum
        /// 0.
        /// </summary>
        public static List<ProdCostRunDateJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ProdCostRunDate> models)
        {
            List<ProdCostRunDateJsonModel> jsonModels = new List<ProdCostRunDateJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ProdCostRunDate model in models)
                {
                    jsonModels.Add(new ProdCostRunDateJsonModel(model));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
