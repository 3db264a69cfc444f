/*
 * Maps a product color entry, with its costs, pictures and bundle associations, between EC832Color
 * and JSON. The constructor wraps each child record in its matching JSON model. GenerateModel
 * reverses this: it starts from the stored color for SeqNum, or from an empty one, and overwrites
 * the scalar fields. It then merges each child list by SeqNum. A child whose nonzero SeqNum
 * matches an existing child is merged into it, and any other child is appended. Children already
 * on the stored color but absent from the JSON stay on it.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class EC832ColorJsonModel
    {
        /// <summary>
        /// Only the three lists are created here. Strings stay null, numbers zero and enums their
        /// default value until the source constructor or Json.NET fills them.
        /// </summary>
        [JsonConstructor]
        private EC832ColorJsonModel()
        {
            Costs = new List<EC_832ColorCostJsonModel>();
            Urls = new List<EC_832PictJsonModel>();
            Bundles = new List<EC_832ProdAssocColorJsonModel>();
        }

        /// <summary>
        /// A null color leaves the three lists empty and the other properties at their defaults.
        /// </summary>
        public EC832ColorJsonModel(EC832Color ec832Color)
            :this()
        {
            if(ec832Color != null)
            {
                SeqNum = ec832Color.SeqNum;
                ProdcutSeqNum = ec832Color.ProductSeqNum;
                SKU = ec832Color.SKU;
                UPC = ec832Color.UPC;
                ManufacturerPartNumber = ec832Color.ManufacturerPartNumber;
                ColorName = ec832Color.ColorName;
                ColorNumber = ec832Color.ColorNumber;
                EffectiveDate = ec832Color.EffectiveDate;
                PendingDate = ec832Color.PendingDate;
                DroppedDate = ec832Color.DroppedDate;
                PrivateColor = ec832Color.PrivateColor;
                PrivateColorNumber = ec832Color.PrivateColorNumber;
                ErrorDate = ec832Color.ErrorDate;
                RecoveryFee = ec832Color.RecoveryFee;
                RecoveryFeeUOM = ec832Color.RecoveryFeeUOMType;
                SellingUnitQuantity = ec832Color.SellingUnit_Qty;
                SellingUnitUom = ec832Color.SellingUnit_UomType;

                // Each cost, picture and bundle is wrapped in its own JSON model, in source order,
                // so every list mirrors its source list one to one.
                foreach(Model.Common.EC_832ColorCost cost in ec832Color.Costs)
                {
                    Costs.Add(new EC_832ColorCostJsonModel(cost));
                }

                foreach(Model.Common.EC_832Pict pict in ec832Color.URLs)
                {
                    Urls.Add(new EC_832PictJsonModel(pict));
                }

                foreach(Model.Common.EC_832ProdAssocColor bundle in ec832Color.Bundles)
                {
                    Bundles.Add(new EC_832ProdAssocColorJsonModel(bundle));
                }
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int ProdcutSeqNum { get; set; }

        [JsonProperty]
        public string SKU { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        [JsonProperty]
        public string ManufacturerPartNumber { get; set; }

        [JsonProperty]
        public string ColorName { get; set; }

        [JsonProperty]
        public string ColorNumber { get; set; }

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
        public string PrivateColor { get; set; }

        [JsonProperty]
        public string PrivateColorNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ErrorDate { get; set; }

        [JsonProperty]
        public double RecoveryFee { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
        public fcB2BUOMType RecoveryFeeUOM { get; set; }

        /// <summary>
        /// The setter is private, so other code adds to the list made by the constructor and cannot
        /// swap in another list.
        /// </summary>
        [JsonProperty]
        public List<EC_832ColorCostJsonModel> Costs { get; private set; }

        [JsonProperty]
        public List<EC_832PictJsonModel> Urls { get; private set; }

        [JsonProperty]
        public List<EC_832ProdAssocColorJsonModel> Bundles { get; private set; }

        [JsonProperty]
        public string SellingUnitQuantity { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), fcB2BUOMType.Unknown)]
        public fcB2BUOMType SellingUnitUom { get; set; }

        /// <summary>
        /// EC832Color.Get supplies the stored color for SeqNum. When it returns null, a new color
        /// is built from a null EC_832Color. The cast chooses that constructor overload. Every
        /// later step is the same for both cases.
        /// </summary>
        public EC832Color GenerateModel()
        {
            EC832Color result = EC832Color.Get(SeqNum);
            if(result == null)
            {
                result = new EC832Color((Model.Common.EC_832Color)null);
            }
            // SeqNum is assigned even on a newly built color, so a SeqNum with no stored record is
            // still carried onto the result.
            result.SeqNum = SeqNum;
            result.ProductSeqNum = ProdcutSeqNum;
            result.SKU = SKU;
            result.UPC = UPC;
            result.ManufacturerPartNumber = ManufacturerPartNumber;
            result.ColorName = ColorName;
            result.ColorNumber = ColorNumber;
            result.EffectiveDate = EffectiveDate;
            result.PendingDate = PendingDate;
            result.DroppedDate = DroppedDate;
            result.PrivateColor = PrivateColor;
            result.PrivateColorNumber = PrivateColorNumber;
            result.ErrorDate = ErrorDate;
            result.RecoveryFee = RecoveryFee;
            result.RecoveryFeeUOMType = RecoveryFeeUOM;
            result.SellingUnit_Qty = SellingUnitQuantity;
            result.SellingUnit_UomType = SellingUnitUom;

            // Example: the stored color holds costs 5 and 7, and the JSON holds 7, 0 and 9. Cost 7
            // is merged into the existing 7, while 0 and 9 match nothing and are appended. Cost 5
            // stays, so the result holds 5, the merged 7, the new cost with SeqNum 0, and 9.
            Model.Common.EC_832ColorCost cost;
            foreach(EC_832ColorCostJsonModel costModel in Costs)
            {
                cost = costModel.GenerateModel();
                bool costFound = false;
                // Only the first match is merged. A new cost with SeqNum 0 matches nothing and is
                // always added.
                foreach(Model.Common.EC_832ColorCost costIter in result.Costs)
                {
                    if(cost.SeqNum != 0 && costIter.SeqNum == cost.SeqNum)
                    {
                        costIter.Merge(cost);
                        costFound = true;
                        break;
                    }
                }

                if(!costFound)
                {
                    result.Costs.Add(cost);
                }
            }

            // Pictures follow the same rules as costs: the first existing entry with the same
            // nonzero SeqNum takes a Merge, and anything unmatched is appended to URLs.
            Model.Common.EC_832Pict pict;
            foreach (EC_832PictJsonModel pictModel in Urls)
            {
                pict = pictModel.GenerateModel();
                bool pictFound = false;
                foreach (Model.Common.EC_832Pict pictIter in result.URLs)
                {
                    if (pict.SeqNum != 0 && pictIter.SeqNum == pict.SeqNum)
                    {
                        pictIter.Merge(pict);
                        pictFound = true;
                        break;
                    }
                }

                if (!pictFound)
                {
                    result.URLs.Add(pict);
                }
            }

            // Bundle associations are matched and merged in the same way, and only the first match
            // takes the merge.
            Model.Common.EC_832ProdAssocColor assocColor;
            foreach (EC_832ProdAssocColorJsonModel assocColorModel in Bundles)
            {
                assocColor = assocColorModel.GenerateModel();
                bool assocColorFound = false;
                foreach (Model.Common.EC_832ProdAssocColor assocColorIter in result.Bundles)
                {
                    if (assocColor.SeqNum != 0 && assocColorIter.SeqNum == assocColor.SeqNum)
                    {
                        assocColorIter.Merge(assocColor);
                        assocColorFound = true;
                        break;
                    }
                }

                if (!assocColorFound)
                {
                    result.Bundles.Add(assocColor);
                }
            }

            // The updated color goes back to the caller. Nothing in this method writes it to
            // storage.
            return result;
        }
    }
}
