/*
 * Converts color cost records between the domain ColorCost model and a JSON shape serialized with
 * Newtonsoft.Json. Outbound, the public constructor copies each property from a model, and
 * ToJsonModel applies it across a list. Inbound, Json.NET builds an instance through the private
 * constructor and fills its properties, then GenerateModel writes the values onto a model found by
 * SeqNum or onto a new one. SeqNum is the key for that lookup and also for equality and hashing.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    using Zenlavo.Model.Types;

    [JsonObject]
    public class ColorCostJsonModel
    {
        /// <summary>
        /// Json.NET calls this parameterless constructor before it sets properties, so any property
        /// absent from the incoming JSON keeps the default set here; for example, MinQty stays 0
        /// and Cost stays null. The public constructor chains here too, which gives the same
        /// defaults when it receives a null model.
        /// </summary>
        [JsonConstructor]
        private ColorCostJsonModel()
        {
            this.SeqNum = 0;
            this.ColorDescSeqNum = 0;
            this.ColorSeqNum = 0;
            this.CostType = false;
            this.Cost = default(double?);
            this.MinQty = 0;
            this.DateFrom = null;
            this.DateTo = null;
            this.Active = default(bool?);
            this.Comment = null;
            this.PackageType = null;
            this.PackageUOM = null;
            this.StoreCode = default(int?);
            this.InsertDateTime = default(DateTime?);
            this.ModifyDateTime = default(DateTime?);
            this.PackageQty = default(double?);
            this.InsertedBy = "";
            this.InsertedDateTime = default(DateTime?);
            this.LastChangedBy = "";
            this.LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// Copies the model field by field with no conversion. A null model leaves the defaults, so
        /// the result has SeqNum 0. Source strings are copied as they are, so a null InsertedBy on
        /// the model replaces the empty-string default.
        /// </summary>
        public ColorCostJsonModel(Zenlavo.Model.Common.ColorCost colorcost)
            : this()
        {
            if (colorcost != null)
            {
                this.SeqNum = colorcost.SeqNum;
                this.ColorDescSeqNum = colorcost.ColorDescSeqNum;
                this.ColorSeqNum = colorcost.ColorSeqNum;
                this.CostType = colorcost.CostType;
                this.Cost = colorcost.Cost;
                this.MinQty = colorcost.MinQty;
                this.DateFrom = colorcost.DateFrom;
                this.DateTo = colorcost.DateTo;
                this.Active = colorcost.Active;
                this.Comment = colorcost.Comment;
                this.PackageType = colorcost.PackageType;
                this.PackageUOM = colorcost.PackageUOM;
                this.StoreCode = colorcost.StoreCode;
                this.InsertDateTime = colorcost.InsertDateTime;
                this.ModifyDateTime = colorcost.ModifyDateTime;
                this.PackageQty = colorcost.PackageQty;
                this.InsertedBy = colorcost.InsertedBy;
                this.InsertedDateTime = colorcost.InsertedDateTime;
                this.LastChangedBy = colorcost.LastChangedBy;
                this.LastChangedDateTime = colorcost.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ColorDescSeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public bool CostType { get; set; }

        [JsonProperty]
        public double? Cost { get; set; }

        [JsonProperty]
        public double MinQty { get; set; }

        /// <summary>
        /// DateFrom and DateTo use the Date type rather than DateTime, so they are written and read
        /// through ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date DateFrom { get; set; }
        
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date DateTo { get; set; }

        [JsonProperty]
        public bool? Active { get; set; }

        [JsonProperty]
        public string Comment { get; set; }

        [JsonProperty]
        public string PackageType { get; set; }

        [JsonProperty]
        public string PackageUOM { get; set; }

        [JsonProperty]
        public int? StoreCode { get; set; }

        [JsonProperty]
        public DateTime? InsertDateTime { get; set; }

        [JsonProperty]
        public DateTime? ModifyDateTime { get; set; }

        [JsonProperty]
        public double? PackageQty { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up the stored model by SeqNum and overwrites each mapped property on it, creating
        /// a new model only when Get returns null. The object that Get returned is the one changed
        /// and returned. A SeqNum of 0 from a JSON object that lacked it goes to Get like any other
        /// key.
        /// </summary>
        public Zenlavo.Model.Common.ColorCost GenerateModel()
        {
            Zenlavo.Model.Common.ColorCost colorcost = Zenlavo.Model.Common.ColorCost.Get(this.SeqNum);
            if (colorcost == null)
            {
                colorcost = new Zenlavo.Model.Common.ColorCost();
            }

            // SeqNum is set again here so that a newly created model carries the key it was looked
            // up by.
            colorcost.SeqNum = this.SeqNum;
            colorcost.ColorDescSeqNum = this.ColorDescSeqNum;
            colorcost.ColorSeqNum = this.ColorSeqNum;
            colorcost.CostType = this.CostType;
            colorcost.Cost = this.Cost;
            colorcost.MinQty = this.MinQty;
            colorcost.DateFrom = this.DateFrom;
            colorcost.DateTo = this.DateTo;
            colorcost.Active = this.Active;
            colorcost.Comment = this.Comment;
            colorcost.PackageType = this.PackageType;
            colorcost.PackageUOM = this.PackageUOM;
            colorcost.StoreCode = this.StoreCode;
            colorcost.InsertDateTime = this.InsertDateTime;
            colorcost.ModifyDateTime = this.ModifyDateTime;
            colorcost.PackageQty = this.PackageQty;
            colorcost.InsertedBy = this.InsertedBy;
            colorcost.InsertedDateTime = this.InsertedDateTime;
            colorcost.LastChangedBy = this.LastChangedBy;
            colorcost.LastChangedDateTime = this.LastChangedDateTime;

            return colorcost;
        }

        public override string ToString()
        {
            return "ColorCostJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two instances with different costs or dates but the same
        /// SeqNum are equal, and every instance built from a null model (SeqNum 0) equals every
        /// other one. GetHashCode uses the same key and must change with this method.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Zenlavo.JsonModel.Common.ColorCostJsonModel && ((Zenlavo.JsonModel.Common.ColorCostJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps each model through the public constructor and keeps the list order. A null list
        /// gives an empty list, and a null element gives a default instance instead of an
        /// exception.
        /// </summary>
        public static List<Zenlavo.JsonModel.Common.ColorCostJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ColorCost> models)
        {
            List<Zenlavo.JsonModel.Common.ColorCostJsonModel> list = new List<Zenlavo.JsonModel.Common.ColorCostJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ColorCost model in models)
                {
                    list.Add(new Zenlavo.JsonModel.Common.ColorCostJsonModel(model));
                }
            }

            return list;
        }
    }
}
