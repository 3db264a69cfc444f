/*
 * Converts a product cost record (EC_832ProdCost) to and from a shape that Json.NET can serialize.
 * The public constructor copies each field from a domain object, passing price code and
 * unit-of-measure values through helper lookups. GenerateModel does the reverse mapping and reuses
 * the record fetched by SeqNum when one exists. Json.NET builds instances through the private
 * constructor, so any property missing from the JSON keeps its default. Equality and hashing
 * depend on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EC_832ProdCostJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor despite it being private because of the attribute. It
        /// seeds enums with Unknown, numbers with 0, strings with "" and dates with null. The
        /// public constructor chains here, so a null source also ends with these values.
        /// </summary>
        [JsonConstructor]
        private EC_832ProdCostJsonModel()
        {
            SeqNum = 0;
            ProductSeqNum = 0;
            PriceCode = ElementId236.Unknown;
            UnitPrice = 0;
            Quantity = "";
            UOM = fcB2BUOMType.Unknown;
            BasisUnitCode = fcB2BUOMType.Unknown;
            PromotionalStartDate = null;
            PromotionalEndDate = null;
            FOB = "";
            RebateDollarAmount = 0;
            RebatePercent = "";
            MarginDollarAmount = 0;
            MarginPercent = "";
            ConditionalValue = "";
            EffectiveDate = null;
            PendingDate = null;
            DroppedDate = null;
            ErrorDate = null;
            Conversion = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public EC_832ProdCostJsonModel(EC_832ProdCost ec_832prodcost)
            : this()
        {
            // A null source does not throw. The instance is returned with the defaults set above,
            // including SeqNum 0.
            if (ec_832prodcost != null)
            {
                SeqNum = ec_832prodcost.SeqNum;
                ProductSeqNum = ec_832prodcost.ProdSeqNum;
                // ElementId236Helper.Get and fcB2BUOMHelper.Get are also called in GenerateModel
                // for the opposite direction. A change to one direction of the mapping needs the
                // matching change in the other.
                PriceCode = ElementId236Helper.Get(ec_832prodcost.PriceCode);
                UnitPrice = ec_832prodcost.UnitPrice;
                Quantity = ec_832prodcost.Quantity;
                UOM = fcB2BUOMHelper.Get(ec_832prodcost.UOM);
                BasisUnitCode = fcB2BUOMHelper.Get(ec_832prodcost.BasisUnitCode);
                PromotionalStartDate = ec_832prodcost.PromoStartDate;
                PromotionalEndDate = ec_832prodcost.PromoEndDate;
                FOB = ec_832prodcost.FOB;
                RebateDollarAmount = ec_832prodcost.RebateDollarAmt;
                RebatePercent = ec_832prodcost.RebatePercent;
                MarginDollarAmount = ec_832prodcost.MarginDollarAmt;
                MarginPercent = ec_832prodcost.MarginPercent;
                ConditionalValue = ec_832prodcost.ConditionalVal;
                EffectiveDate = ec_832prodcost.EffectiveDate;
                PendingDate = ec_832prodcost.PendingDate;
                DroppedDate = ec_832prodcost.DroppedeDate;
                ErrorDate = ec_832prodcost.ErrorDate;
                Conversion = ec_832prodcost.Conversion;
                InsertedBy = ec_832prodcost.InsertedBy;
                InsertedDateTime = ec_832prodcost.InsertedDateTime;
                LastChangedBy = ec_832prodcost.LastChangedBy;
                LastChangedDateTime = ec_832prodcost.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProductSeqNum { get; set; }

        /// <summary>
        /// The converter receives ElementId236.Unknown as its argument, the same value the private
        /// constructor uses as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ElementId236.Unknown)]
        public ElementId236 PriceCode { get; set; }

        /// <summary>
        /// The monetary amounts are floats and are copied without rounding in both directions.
        /// </summary>
        [JsonProperty]
        public float UnitPrice { get; set; }

        /// <summary>
        /// Quantity and the percent fields are strings and pass through without any parsing or
        /// validation.
        /// </summary>
        [JsonProperty]
        public string Quantity { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
        public fcB2BUOMType UOM { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
        public fcB2BUOMType BasisUnitCode { get; set; }

        /// <summary>
        /// Business dates use the project's Date type with ZenlavoDateConverter. The audit
        /// timestamps below use DateTime? instead.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromotionalStartDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromotionalEndDate { get; set; }

        [JsonProperty]
        public string FOB { get; set; }

        [JsonProperty]
        public float RebateDollarAmount { get; set; }

        [JsonProperty]
        public string RebatePercent { get; set; }

        [JsonProperty]
        public float MarginDollarAmount { get; set; }

        [JsonProperty]
        public string MarginPercent { get; set; }

        [JsonProperty]
        public string ConditionalValue { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EffectiveDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PendingDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DroppedDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ErrorDate { get; set; }

        [JsonProperty]
        public string Conversion { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps use plain DateTime? with Json.NET's default handling, unlike the
        /// business dates, which go through ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_832ProdCost GenerateModel()
        {
            // When Get returns a record, that instance is changed in place and returned. Otherwise
            // a new one is built. Nothing is saved here; persisting the result is up to the
            // caller.
            EC_832ProdCost o = EC_832ProdCost.Get(SeqNum);
            if (o == null)
            {
                o = new EC_832ProdCost();
            }

            // Every field is overwritten, including InsertedBy and the audit timestamps. JSON that
            // omitted them therefore replaces the stored values with the constructor defaults (""
            // or null).
            o.SeqNum = SeqNum;
            o.ProdSeqNum = ProductSeqNum;
            o.PriceCode = ElementId236Helper.Get(PriceCode);
            o.UnitPrice = UnitPrice;
            o.Quantity = Quantity;
            o.UOM = fcB2BUOMHelper.Get(UOM);
            o.BasisUnitCode = fcB2BUOMHelper.Get(BasisUnitCode);
            o.PromoStartDate = PromotionalStartDate;
            o.PromoEndDate = PromotionalEndDate;
            o.FOB = FOB;
            o.RebateDollarAmt = RebateDollarAmount;
            o.RebatePercent = RebatePercent;
            o.MarginDollarAmt = MarginDollarAmount;
            o.MarginPercent = MarginPercent;
            o.ConditionalVal = ConditionalValue;
            o.EffectiveDate = EffectiveDate;
            o.PendingDate = PendingDate;
            o.DroppedeDate = DroppedDate;
            o.ErrorDate = ErrorDate;
            o.Conversion = Conversion;
            o.InsertedBy = InsertedBy;
            o.InsertedDateTime = InsertedDateTime;
            o.LastChangedBy = LastChangedBy;
            o.LastChangedDateTime = LastChangedDateTime;
            return o;
        }

        public override string ToString()
        {
            // Returns only the type name, with no field values, so it gives no help in telling
            // instances apart in logs.
            return "EC_832ProdCostJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared. For example, two models with SeqNum 0 and different unit
            // prices count as equal, which affects dictionaries, HashSet and Distinct.
            return ((obj != null) && (obj is EC_832ProdCostJsonModel) && (((EC_832ProdCostJsonModel)obj).SeqNum == this.SeqNum));
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal instances always share a
            // hash code.
            return this.SeqNum.GetHashCode();
        }

        public static List<EC_832ProdCostJsonModel> ToJsonModel(List<EC_832ProdCost> models)
        {
            // A null input list yields an empty list rather than null. Order is preserved, and a
            // null item becomes a default model through the constructor's null check.
            List<EC_832ProdCostJsonModel> jsonModels = new List<EC_832ProdCostJsonModel>();
            if (models != null)
            {
                foreach (EC_832ProdCost item in models)
                {
                    jsonModels.Add(new EC_832ProdCostJsonModel(item));
                }
            }
            return jsonModels;
        }
    }
}
