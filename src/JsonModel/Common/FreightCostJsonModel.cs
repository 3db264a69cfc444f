/*
 * Moves a FreightCost record between the Zenlavo.Model.Common.FreightCost domain object and JSON
 * handled by Newtonsoft.Json. The public constructor and ToJsonModel copy every field outward.
 * GenerateModel writes a deserialized model onto the stored record with the same SeqNum, or onto a
 * new one. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class FreightCostJsonModel
    {
        /// <summary>
        /// Defaults for properties missing from the JSON. The float literal for Cost widens to a
        /// double zero, and both InsertDateTime and InsertedDateTime start as null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private FreightCostJsonModel()
        {
            SeqNum = 0;
            PriceListSeqNum = 0;
            Cost = 0.00f;
            InsertDateTime = null;
            Update = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// With this() run first, a null freightcost yields a model that keeps all defaults, SeqNum
        /// 0 and Cost 0.
        /// </summary>
        public FreightCostJsonModel(Zenlavo.Model.Common.FreightCost freightcost) : this()
        {
            if (freightcost != null)
            {
                SeqNum = freightcost.SeqNum;
                PriceListSeqNum = freightcost.PriceListSeqNum;
                Cost = freightcost.Cost;
                // InsertDateTime is a separate field from the InsertedDateTime audit stamp below,
                // and both are copied in each direction.
                InsertDateTime = freightcost.InsertDateTime;
                Update = freightcost.Update;
                InsertedBy = freightcost.InsertedBy;
                InsertedDateTime = freightcost.InsertedDateTime;
                LastChangedBy = freightcost.LastChangedBy;
                LastChangedDateTime = freightcost.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int PriceListSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public double Cost { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public bool Update { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Looks up the record by SeqNum, falls back to a new FreightCost when Get returns null,
        /// and then assigns every field. A missing Update flag in the JSON therefore writes false,
        /// and a missing Cost writes 0.
        /// </summary>
        public Zenlavo.Model.Common.FreightCost GenerateModel()
        {
            Zenlavo.Model.Common.FreightCost freightcost = Zenlavo.Model.Common.FreightCost.Get(SeqNum);
            if (freightcost == null)
                freightcost = new Zenlavo.Model.Common.FreightCost();

            freightcost.SeqNum = SeqNum;
            freightcost.PriceListSeqNum = PriceListSeqNum;
            freightcost.Cost = Cost;
            freightcost.InsertDateTime = InsertDateTime;
            freightcost.Update = Update;
            freightcost.InsertedBy = InsertedBy;
            freightcost.InsertedDateTime = InsertedDateTime;
            freightcost.LastChangedBy = LastChangedBy;
            freightcost.LastChangedDateTime = LastChangedDateTime;
            return freightcost;
        }

        public override string ToString()
        {
            return "FreightCostJsonModel";
        }

        /// <summary>
        /// Models with the same SeqNum are equal even when Cost or PriceListSeqNum differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is FreightCostJsonModel && ((FreightCostJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and a null element gives a default model with SeqNum 0.
        /// </summary>
        public static List<FreightCostJsonModel> ToJsonModel(List<Zenlavo.Model.Common.FreightCost> models)
        {
            List<FreightCostJsonModel> retval = new List<FreightCostJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new FreightCostJsonModel(rec));

            return retval;
        }
    }
}
