/*
 * Converts between the VOptSpecialCharges model and a flat JSON shape for Newtonsoft.Json. Going
 * out, the public constructor copies each property of a model, and ToJsonModel does the same for a
 * whole list. Coming in, Newtonsoft builds an instance through the private constructor and fills
 * the [JsonProperty] members. GenerateModel then turns that instance back into a model: it loads
 * one through VOptSpecialCharges.Get by SCID and overwrites every property. SCID is the identity
 * throughout, choosing the model to load and alone deciding Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    //VOptSpecialChargesJsonModel
    [JsonObject]
    public class VOptSpecialChargesJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json can use this constructor despite it being private because of
        /// [JsonConstructor]. It seeds strings with "", numbers with 0, flags with false and the
        /// timestamps with null, so a string member missing from the incoming JSON reads as ""
        /// rather than null.
        /// </summary>
        [JsonConstructor]
        private VOptSpecialChargesJsonModel()
        {
            this.SCID = 0;
            this.ProjectID = 0;
            this.PlanID = 0;
            this.OptionCategoryID = 0;
            this.ItemID = 0;
            this.Option = "";
            this.Item = "";
            this.Description = "";
            this.ZENLAVOProductID = 0;
            this.PrivateStyle = "";
            this.PC = "";
            this.Cost = 0;
            this.UseTax = 0;
            this.GP = 0;
            this.GrossSell = 0;
            this.SalesTax = 0;
            this.NetSell = 0;
            this.Type = false;
            this.StdDdct = false;
            this.ChargePerPlan = false;
            this.Qty = 0;
            this.QtyType = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null argument gives an instance holding only
        /// those defaults instead of throwing. For a non-null argument every default is
        /// overwritten, null included: a model whose Description is null yields a JSON model whose
        /// Description is null, not "".
        /// </summary>
        public VOptSpecialChargesJsonModel(VOptSpecialCharges voptspecialcharges)
            : this()
        {
            if (voptspecialcharges != null)
            {
                this.SCID = voptspecialcharges.SCID;
                this.ProjectID = voptspecialcharges.ProjectID;
                this.PlanID = voptspecialcharges.PlanID;
                this.OptionCategoryID = voptspecialcharges.OptionCategoryID;
                this.ItemID = voptspecialcharges.ItemID;
                this.Option = voptspecialcharges.Option;
                this.Item = voptspecialcharges.Item;
                this.Description = voptspecialcharges.Description;
                this.ZENLAVOProductID = voptspecialcharges.ZENLAVOProductID;
                this.PrivateStyle = voptspecialcharges.PrivateStyle;
                this.PC = voptspecialcharges.PC;
                this.Cost = voptspecialcharges.Cost;
                this.UseTax = voptspecialcharges.UseTax;
                this.GP = voptspecialcharges.GP;
                this.GrossSell = voptspecialcharges.GrossSell;
                this.SalesTax = voptspecialcharges.SalesTax;
                this.NetSell = voptspecialcharges.NetSell;
                this.Type = voptspecialcharges.Type;
                this.StdDdct = voptspecialcharges.StdDdct;
                this.ChargePerPlan = voptspecialcharges.ChargePerPlan;
                this.Qty = voptspecialcharges.Qty;
                this.QtyType = voptspecialcharges.QtyType;
                this.InsertedBy = voptspecialcharges.InsertedBy;
                this.InsertedDateTime = voptspecialcharges.InsertedDateTime;
                this.LastChangedBy = voptspecialcharges.LastChangedBy;
                this.LastChangedDateTime = voptspecialcharges.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SCID { get; set; }

        [JsonProperty]
        public int ProjectID { get; set; }

        [JsonProperty]
        public int PlanID { get; set; }

        [JsonProperty]
        public int OptionCategoryID { get; set; }

        [JsonProperty]
        public int ItemID { get; set; }

        [JsonProperty]
        public string Option { get; set; }

        [JsonProperty]
        public string Item { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public int ZENLAVOProductID { get; set; }

        [JsonProperty]
        public string PrivateStyle { get; set; }

        [JsonProperty]
        public string PC { get; set; }

        [JsonProperty]
        public double Cost { get; set; }

        [JsonProperty]
        public double UseTax { get; set; }

        [JsonProperty]
        public double GP { get; set; }

        [JsonProperty]
        public double GrossSell { get; set; }

        [JsonProperty]
        public double SalesTax { get; set; }

        [JsonProperty]
        public double NetSell { get; set; }

        [JsonProperty]
        public bool Type { get; set; }

        [JsonProperty]
        public bool StdDdct { get; set; }

        [JsonProperty]
        public bool ChargePerPlan { get; set; }

        [JsonProperty]
        public double Qty { get; set; }

        [JsonProperty]
        public bool QtyType { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Loads the stored model by SCID, or makes a fresh one when Get returns null, then copies
        /// every property onto it with no merging. Values already on a loaded model are replaced
        /// even where the JSON left a member at its default. Example: JSON with SCID 42 and no Cost
        /// gives the model for 42 with Cost 0.
        /// </summary>
        public VOptSpecialCharges GenerateModel()
        {
            var model = VOptSpecialCharges.Get(this.SCID);
            if (model == null)
            {
                model = new VOptSpecialCharges();
            }

            // SCID is written back too, so a freshly created model carries the key that Get did
            // not find.
            model.SCID = this.SCID;
            model.ProjectID = this.ProjectID;
            model.PlanID = this.PlanID;
            model.OptionCategoryID = this.OptionCategoryID;
            model.ItemID = this.ItemID;
            model.Option = this.Option;
            model.Item = this.Item;
            model.Description = this.Description;
            model.ZENLAVOProductID = this.ZENLAVOProductID;
            model.PrivateStyle = this.PrivateStyle;
            model.PC = this.PC;
            model.Cost = this.Cost;
            model.UseTax = this.UseTax;
            model.GP = this.GP;
            model.GrossSell = this.GrossSell;
            model.SalesTax = this.SalesTax;
            model.NetSell = this.NetSell;
            model.Type = this.Type;
            model.StdDdct = this.StdDdct;
            model.ChargePerPlan = this.ChargePerPlan;
            model.Qty = this.Qty;
            model.QtyType = this.QtyType;
            // The audit fields are copied like the rest, so whatever the JSON held, or null and ""
            // when they were absent, replaces the values on the loaded model.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;


            return model;
        }

        /// <summary>
        /// Gives the fixed type name and no field values, so output from it cannot tell one SCID
        /// from another.
        /// </summary>
        public override string ToString()
        {
            return "VOptSpecialChargesJsonModel";
        }

        /// <summary>
        /// Equality uses SCID alone and ignores every other property. Instances with SCID 7 and
        /// Costs 10 and 12 are equal, and all instances still at the default SCID of 0 are equal to
        /// one another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VOptSpecialChargesJsonModel && ((VOptSpecialChargesJsonModel)obj).SCID == this.SCID;
        }

        /// <summary>
        /// Hashes the same single key that Equals compares, keeping the two consistent. In a
        /// HashSet, a second instance with an SCID already present is treated as a duplicate.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SCID.GetHashCode();
        }

        /// <summary>
        /// Maps the models one by one and keeps their order. A null list yields an empty list, and
        /// a null entry becomes a default-valued instance because the constructor accepts null.
        /// </summary>
        public static List<VOptSpecialChargesJsonModel> ToJsonModel(List<VOptSpecialCharges> models)
        {
            List<VOptSpecialChargesJsonModel> rt = new List<VOptSpecialChargesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    rt.Add(new VOptSpecialChargesJsonModel(model));
                }
            }

            return rt;
        }




    }
}
