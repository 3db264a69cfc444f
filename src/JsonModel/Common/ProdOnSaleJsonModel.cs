/*
 * Carries a ProdOnSale record (a price list reference with start and end Dates plus audit fields)
 * to and from Json.NET. The copy constructor and ToJsonModel read models. GenerateModel writes
 * every field into the record Get returns for SeqNum, or into a new one when it returns null.
 * Equals and GetHashCode use SeqNum only.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Types;

    [JsonObject]
    public class ProdOnSaleJsonModel
    {
        /// <summary>
        /// Json.NET keeps these values for properties the JSON leaves out; both Date fields and all
        /// three DateTime? fields start null.
        /// </summary>
        [JsonConstructor]
        private ProdOnSaleJsonModel()
        {
            SeqNum = default(int);
            InsertDate = default(DateTime?);
            PriceListSeqNum = default(int);
            StartDate = null;
            EndDate = null;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        public ProdOnSaleJsonModel(ProdOnSale prodonsale)
        : this()
        {
            // A null source leaves the defaults, so the result has SeqNum 0 and PriceListSeqNum 0.
            if (prodonsale != null)
            {
                SeqNum = prodonsale.SeqNum;
                InsertDate = prodonsale.InsertDate;
                PriceListSeqNum = prodonsale.PriceListSeqNum;
                StartDate = prodonsale.StartDate;
                EndDate = prodonsale.EndDate;
                InsertedBy = prodonsale.InsertedBy;
                InsertedDateTime = prodonsale.InsertedDateTime;
                LastChangedBy = prodonsale.LastChangedBy;
                LastChangedDateTime = prodonsale.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// InsertDate is a separate field from InsertedDateTime; each is copied on its own in both
        /// directions.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertDate { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        /// <summary>
        /// StartDate and EndDate use ZenlavoDateConverter. The copy checks neither their order nor
        /// whether they are null.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public ProdOnSale GenerateModel()
        {
            // When Get returns null, a new ProdOnSale receives the values and keeps the SeqNum
            // from the JSON.
            ProdOnSale model = ProdOnSale.Get(SeqNum);
            if (model == null)
            {
                model = new ProdOnSale();
            }

            model.SeqNum = SeqNum;
            model.InsertDate = InsertDate;
            model.PriceListSeqNum = PriceListSeqNum;
            // A JSON body that omits StartDate or EndDate leaves them null from the constructor,
            // and these lines then set the stored values to null.
            model.StartDate = StartDate;
            model.EndDate = EndDate;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "ProdOnSaleJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum counts; two sales with different dates but the same SeqNum are equal.
            return obj != null && obj is ProdOnSaleJsonModel && ((ProdOnSaleJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list; elements map one to one in order, and null ones become
        /// default entries.
        /// </summary>
        public static List<ProdOnSaleJsonModel> ToJsonModel(List<ProdOnSale> models)
        {
            List<ProdOnSaleJsonModel> jsonModels = new List<ProdOnSaleJsonModel>();
            if (models != null)
            {
                foreach (ProdOnSale model in models)
                {
                    jsonModels.Add(new ProdOnSaleJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
