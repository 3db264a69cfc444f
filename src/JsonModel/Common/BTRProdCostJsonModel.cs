/*
 * Maps a BTRProdCost model to and from a Json.NET-serialized shape. The public constructor and
 * ToJsonModel copy model values in. Json.NET fills instances through the private constructor and
 * the JsonProperty-tagged setters. GenerateModel copies the values back onto the BTRProdCost found
 * by SeqNum, or onto a new one when none is returned. StartDate and EndDate use a custom
 * converter, while the audit times use Json.NET's own DateTime? handling. Equality and hashing
 * rest on SeqNum only.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class BTRProdCostJsonModel
    {
        /// <summary>
        /// Sets the defaults Json.NET leaves in place for missing properties: zero cost and
        /// quantity, empty strings and null dates.
        /// </summary>
        [JsonConstructorAttribute]
        private BTRProdCostJsonModel()
        {
            this.SeqNum = 0;
            this.ProdSeqNum = 0;
            this.CostType = "";
            this.Cost = 0d;
            this.MinQty = 0d;
            this.StartDate = null;
            this.EndDate = null;
            this.Xtra = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() means a null btrprodcost gives an all-default instance. Otherwise
        /// each field is copied one for one, dates included.
        /// </summary>
        public BTRProdCostJsonModel(Zenlavo.Model.Common.BTRProdCost btrprodcost) : this()
        {
            if (btrprodcost != null)
            {
                this.SeqNum = btrprodcost.SeqNum;
                this.ProdSeqNum = btrprodcost.ProdSeqNum;
                this.CostType = btrprodcost.CostType;
                this.Cost = btrprodcost.Cost;
                this.MinQty = btrprodcost.MinQty;
                this.StartDate = btrprodcost.StartDate;
                this.EndDate = btrprodcost.EndDate;
                this.Xtra = btrprodcost.Xtra;
                this.InsertedBy = btrprodcost.InsertedBy;
                this.InsertedDateTime = btrprodcost.InsertedDateTime;
                this.LastChangedBy = btrprodcost.LastChangedBy;
                this.LastChangedDateTime = btrprodcost.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdSeqNum { get; set; }

        [JsonProperty]
        public string CostType { get; set; }

        /// <summary>
        /// Cost and MinQty are doubles that default to 0d. They are copied in both directions
        /// without rounding or range checks, so a negative or fractional value passes straight
        /// through.
        /// </summary>
        [JsonProperty]
        public double Cost { get; set; }

        [JsonProperty]
        public double MinQty { get; set; }

        /// <summary>
        /// StartDate and EndDate are read and written through ZenlavoDateConverter rather than the
        /// default DateTime handling. Removing the attribute changes their JSON form.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date StartDate { get; set; }

        /// <summary>
        /// EndDate shares StartDate's converter. Both pass through GenerateModel as given, so any
        /// ordering between them is left to the model.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date EndDate { get; set; }

        [JsonProperty]
        public string Xtra { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Zenlavo.Model.Common.BTRProdCost GenerateModel()
        {
            // The lookup uses the SeqNum read from JSON. When Get returns null a fresh BTRProdCost
            // is created. In either case every property, the audit fields included, is overwritten
            // from this instance.
            Zenlavo.Model.Common.BTRProdCost btrprodcost = Zenlavo.Model.Common.BTRProdCost.Get(this.SeqNum);
            if (btrprodcost == null)
            {
                btrprodcost = new Zenlavo.Model.Common.BTRProdCost();
            }

            btrprodcost.SeqNum = this.SeqNum;
            btrprodcost.ProdSeqNum = this.ProdSeqNum;
            btrprodcost.CostType = this.CostType;
            btrprodcost.Cost = this.Cost;
            btrprodcost.MinQty = this.MinQty;
            btrprodcost.StartDate = this.StartDate;
            btrprodcost.EndDate = this.EndDate;
            btrprodcost.Xtra = this.Xtra;
            btrprodcost.InsertedBy = this.InsertedBy;
            btrprodcost.InsertedDateTime = this.InsertedDateTime;
            btrprodcost.LastChangedBy = this.LastChangedBy;
            btrprodcost.LastChangedDateTime = this.LastChangedDateTime;

            return btrprodcost;
        }

        public override string ToString()
        {
            return "BTRProdCostJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two instances with equal SeqNum are equal even when their Cost or dates differ.
            // GetHashCode below uses the same field to stay consistent with this.
            return obj != null && obj is BTRProdCostJsonModel &&
                ((BTRProdCostJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Otherwise it returns one entry per element in
        /// order, where a null element becomes an all-default entry.
        /// </summary>
        public static List<BTRProdCostJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BTRProdCost> models)
        {
            List<BTRProdCostJsonModel> jsonModels = new List<BTRProdCostJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BTRProdCost model in models)
                {
                    jsonModels.Add(new BTRProdCostJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
