/*
 * Converts between the E855SubLines model and a JSON-serializable shape, in both directions. Model
 * values flow out through the public constructor or ToJsonModel. Incoming JSON is bound by
 * Newtonsoft.Json through the private constructor, and GenerateModel then writes every property
 * onto a model found by SeqNum or a new one. Instances compare and hash by SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class E855SubLinesJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. It first sets every property
        /// to an empty or zero default, so any property missing from the incoming JSON keeps these
        /// values instead of null strings.
        /// </summary>
        [JsonConstructor]
        private E855SubLinesJsonModel()
        {
            this.SeqNum = 0;
            this.E855SeqNum = 0;
            this.ChangeCode = "";
            this.PriceCode = "";
            this.UnitPrice = 0;
            this.BoUPriceCode = "";
            this.Quantity = 0;
            this.BoUQuantityCode = "";
            this.Description = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults constructor, so passing null yields empty strings, zeros and null
        /// dates instead of throwing. Some names differ from the model's: Qty becomes Quantity and
        /// E855_SeqNum becomes E855SeqNum.
        /// </summary>
        public E855SubLinesJsonModel(E855SubLines e855sublines) : this()
        {
            if (e855sublines != null)
            {
            this.SeqNum = e855sublines.SeqNum;
            this.E855SeqNum = e855sublines.E855_SeqNum;
            this.ChangeCode = e855sublines.ChangeCode;
            this.PriceCode = e855sublines.PriceCode;
            this.UnitPrice = e855sublines.UnitPrice;
            this.BoUPriceCode = e855sublines.BoU_PriceCode;
            this.Quantity = e855sublines.Qty;
            this.BoUQuantityCode = e855sublines.BoU_QtyCode;
            this.Description = e855sublines.Description;
            this.InsertedBy = e855sublines.InsertedBy;
            this.InsertedDateTime = e855sublines.InsertedDateTime;
            this.LastChangedBy = e855sublines.LastChangedBy;
            this.LastChangedDateTime = e855sublines.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int E855SeqNum { get; set; }
        [JsonProperty]
        public string ChangeCode { get; set; }
        [JsonProperty]
        public string PriceCode { get; set; }
        [JsonProperty]
        public float UnitPrice { get; set; }
        [JsonProperty]
        public string BoUPriceCode { get; set; }
        [JsonProperty]
        public float Quantity { get; set; }
        [JsonProperty]
        public string BoUQuantityCode { get; set; }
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

        /// <summary>
        /// Every property is written over whatever Get returned, including the inserted and
        /// last-changed audit fields. Values absent from the JSON therefore replace the model's
        /// with defaults; for example, a payload without InsertedDateTime leaves it null on the
        /// returned model.
        /// </summary>
        public E855SubLines GenerateModel()
        {
            E855SubLines model = E855SubLines.Get(SeqNum);
            if (model == null)
            {
                model = new E855SubLines();
            }
            model.SeqNum = SeqNum;
            model.E855_SeqNum = E855SeqNum;
            model.ChangeCode = ChangeCode;
            model.PriceCode = PriceCode;
            model.UnitPrice = UnitPrice;
            model.BoU_PriceCode = BoUPriceCode;
            model.Qty = Quantity;
            model.BoU_QtyCode = BoUQuantityCode;
            model.Description = Description;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "E855SubLinesJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two instances left at the default SeqNum 0 count as equal
        /// whatever their other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                    obj is E855SubLinesJsonModel &&
                    ((E855SubLinesJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, not null. A null element becomes a default-valued entry
        /// through the constructor's null check.
        /// </summary>
        public static List<E855SubLinesJsonModel> ToJsonModel(List<E855SubLines> models)
        {
            List<E855SubLinesJsonModel> returnValue = new List<E855SubLinesJsonModel>();
            if(models != null)
            {
                foreach(E855SubLines model in models)
                {
                    returnValue.Add(new E855SubLinesJsonModel(model));
                }
            }
            return returnValue;
        }
    }
}
