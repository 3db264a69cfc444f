/*
 * Converts ProdCost records to and from a Json.NET object, with two value translations on the way.
 * The cost type travels as a CostTypeFlag, turned from and into the model's CostType by
 * CostTypeHelper.Get, and both enums are read and written through ZenlavoEnumConverter. Cost can
 * also be shifted for display: the constructor taking a product code passes Cost through
 * AdjustCostToDisplay, and GenerateModel(productCode) passes it through AdjustCostFromDisplay on
 * the way back. GenerateModel updates the record Get returns for SeqNum or a new one, and SeqNum
 * alone defines equality.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;
    using Zenlavo.Utility;

    [JsonObject]
    public class ProdCostJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor and then sets only the properties present, so missing
        /// ones keep these defaults; DateFrom and DateTo start null.
        /// </summary>
        [JsonConstructor]
        private ProdCostJsonModel()
        {
            SeqNum = default(int);
            PriceListSeqNum = default(int);
            // Roll and UNKNOWN match the fallback values given to ZenlavoEnumConverter on these
            // properties.
            CostTypeFlag = CostTypeFlag.Roll;
            CostSourceFlag = CostSourceFlag.UNKNOWN;
            Cost = default(double);
            MinimumQuantity = default(double);
            DateFrom = null;
            DateTo = null;
            PackageType = "";
            PackageUOM = "";
            Store = default(int);
            Active = false;
            Comment = "";
            InsertDateTime = default(DateTime?);
            ModifyDateTime = default(DateTime?);
            PackageQuantity = default(double);
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            // XUseThisCost and Deleted default to false and 0 like the other fields; Deleted is an
            // int here, not a bool.
            XUseThisCost = false;
            Deleted = default(int);
            LastModifiedBy = "";
        }

        public ProdCostJsonModel(ProdCost prodcost)
        : this()
        {
            if (prodcost != null)
            {
                SeqNum = prodcost.SeqNum;
                PriceListSeqNum = prodcost.PriceListSeqNum;
                // The model's CostType is not copied as is but translated into a CostTypeFlag;
                // GenerateModel applies CostTypeHelper.Get in the other direction.
                CostTypeFlag = CostTypeHelper.Get(prodcost.CostType);
                CostSourceFlag = prodcost.CostSourceFlag;
                Cost = prodcost.Cost;
                // Three fields have different names on the model and in the JSON: MinQty becomes
                // MinimumQuantity, StoreCode becomes Store and PackageQTY becomes PackageQuantity.
                MinimumQuantity = prodcost.MinQty;
                DateFrom = prodcost.DateFrom;
                DateTo = prodcost.DateTo;
                PackageType = prodcost.PackageType;
                PackageUOM = prodcost.PackageUOM;
                Store = prodcost.StoreCode;
                Active = prodcost.Active;
                Comment = prodcost.Comment;
                InsertDateTime = prodcost.InsertDateTime;
                ModifyDateTime = prodcost.ModifyDateTime;
                PackageQuantity = prodcost.PackageQTY;
                InsertedBy = prodcost.InsertedBy;
                InsertedDateTime = prodcost.InsertedDateTime;
                LastChangedBy = prodcost.LastChangedBy;
                LastChangedDateTime = prodcost.LastChangedDateTime;
                XUseThisCost = prodcost.XUseThisCost;
                Deleted = prodcost.Deleted;
                LastModifiedBy = prodcost.LastModifiedBy;
            }
        }

        /// <summary>
        /// Runs the plain copy first, so Cost already holds the model value when it is replaced by
        /// the display-adjusted one; CostTypeFlag and every other field stay as the plain copy set
        /// them.
        /// </summary>
        public ProdCostJsonModel(ProdCost prodcost, string productCode)
        : this(prodcost)
        {
            // Only Cost is adjusted; MinimumQuantity and PackageQuantity are copied without any
            // change.
            Cost = UnitQuantityConversionHelper.AdjustCostToDisplay(productCode, Cost);
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        /// <summary>
        /// The second argument is handed to ZenlavoEnumConverter as the value to fall back to.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CostTypeFlag.Roll)]
        public CostTypeFlag CostTypeFlag { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CostSourceFlag.UNKNOWN)]
        public CostSourceFlag CostSourceFlag { get; set; }

        [JsonProperty]
        public double Cost { get; set; }

        [JsonProperty]
        public double MinimumQuantity { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateFrom { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateTo { get; set; }

        [JsonProperty]
        public string PackageType { get; set; }

        [JsonProperty]
        public string PackageUOM { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public string Comment { get; set; }

        [JsonProperty]
        public DateTime? InsertDateTime { get; set; }

        [JsonProperty]
        public DateTime? ModifyDateTime { get; set; }

        [JsonProperty]
        public double PackageQuantity { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public bool XUseThisCost { get; set; }

        [JsonProperty]
        public int Deleted { get; set; }

        [JsonProperty]
        public string LastModifiedBy { get; set; }

        public ProdCost GenerateModel()
        {
            // An existing ProdCost from Get for this SeqNum is changed in place; otherwise a new
            // one is filled.
            ProdCost model = ProdCost.Get(SeqNum);
            if (model == null)
            {
                model = new ProdCost();
            }

            // Every field is written, including the audit ones, so omitted JSON properties
            // overwrite stored values with the defaults.
            model.SeqNum = SeqNum;
            model.PriceListSeqNum = PriceListSeqNum;
            model.CostType = CostTypeHelper.Get(CostTypeFlag);
            model.CostSourceFlag = CostSourceFlag;
            // Cost is stored exactly as held here. An object built with the productCode
            // constructor holds a display-adjusted Cost, and GenerateModel(productCode) is the
            // call that applies AdjustCostFromDisplay to it.
            model.Cost = Cost;
            model.MinQty = MinimumQuantity;
            model.DateFrom = DateFrom;
            model.DateTo = DateTo;
            model.PackageType = PackageType;
            model.PackageUOM = PackageUOM;
            model.StoreCode = Store;
            model.Active = Active;
            model.Comment = Comment;
            model.InsertDateTime = InsertDateTime;
            model.ModifyDateTime = ModifyDateTime;
            model.PackageQTY = PackageQuantity;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.XUseThisCost = XUseThisCost;
            model.Deleted = Deleted;
            model.LastModifiedBy = LastModifiedBy;

            return model;
        }

        /// <summary>
        /// Builds the model through GenerateModel() and then overwrites only Cost. Pass the same
        /// productCode that was given to the constructor, so that both adjustments refer to the
        /// same product.
        /// </summary>
        public ProdCost GenerateModel(string productCode)
        {
            ProdCost model = GenerateModel();
            model.Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(productCode, Cost);

            return model;
        }

        public override string ToString()
        {
            return "ProdCostJsonModel";
        }

        public override bool Equals(object obj)
        {
            // SeqNum alone decides equality; Cost, the dates and Store are ignored.
            return obj != null && obj is ProdCostJsonModel && ((ProdCostJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Uses the one-argument constructor, so costs in this list are not adjusted for display; a
        /// null list gives an empty list.
        /// </summary>
        public static List<ProdCostJsonModel> ToJsonModel(List<ProdCost> models)
        {
            List<ProdCostJsonModel> jsonModels = new List<ProdCostJsonModel>();
            if (models != null)
            {
                foreach (ProdCost model in models)
                {
                    jsonModels.Add(new ProdCostJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
