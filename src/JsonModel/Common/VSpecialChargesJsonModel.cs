/*
 * Moves a special-charge record between the Zenlavo.Model.Common.VSpecialCharges domain object and
 * JSON handled by Newtonsoft.Json. The public constructor and ToJsonModel copy every field out of
 * domain objects. GenerateModel goes the other way: it looks up the stored object by SCID, or
 * starts a new one, and then overwrites all of its fields from this instance. SCID is the only
 * identity the type knows, because Equals and GetHashCode compare nothing else.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class VSpecialChargesJsonModel
    {
        #region 构造函数
        /// <summary>
        /// Json.NET builds instances through this private constructor. Strings start empty rather
        /// than null, numbers start at zero, flags start false and timestamps start null. A
        /// property missing from the incoming JSON keeps one of these values, and GenerateModel
        /// later writes that value onto the domain object.
        /// </summary>
        [JsonConstructor]
        private VSpecialChargesJsonModel()
        {
            SCID = 0;
            ProjectID = 0;
            PlanID = 0;
            ProductCategoryID = 0;
            TakeoffID = 0;
            Area = "";
            Description = "";
            ZENLAVOProductID = 0;
            PrivateStyle = "";
            PC = "";
            Cost = 0;
            UseTax = 0;
            GP = 0;
            GrossSell = 0;
            SalesTax = 0;
            NetSell = 0;
            Type = false;
            StdDdct = false;
            ChargePerPlan = false;
            Qty = 0;
            QtyType = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// The call to this() sets the defaults before any copying. A null argument therefore gives
        /// an instance holding only those defaults, with SCID 0, instead of throwing.
        /// </summary>
        public VSpecialChargesJsonModel(Zenlavo.Model.Common.VSpecialCharges vspecialcharges) : this()
        {
            if (vspecialcharges != null)
            {
                this.SCID = vspecialcharges.SCID;
                this.ProjectID = vspecialcharges.ProjectID;
                this.PlanID = vspecialcharges.PlanID;
                this.ProductCategoryID = vspecialcharges.ProductCategoryID;
                this.TakeoffID = vspecialcharges.TakeoffID;
                this.Area = vspecialcharges.Area;
                this.Description = vspecialcharges.Description;
                this.ZENLAVOProductID = vspecialcharges.ZENLAVOProductID;
                this.PrivateStyle = vspecialcharges.PrivateStyle;
                this.PC = vspecialcharges.PC;
                this.Cost = vspecialcharges.Cost;
                this.UseTax = vspecialcharges.UseTax;
                this.GP = vspecialcharges.GP;
                this.GrossSell = vspecialcharges.GrossSell;
                this.SalesTax = vspecialcharges.SalesTax;
                this.NetSell = vspecialcharges.NetSell;
                this.Type = vspecialcharges.Type;
                this.StdDdct = vspecialcharges.StdDdct;
                this.ChargePerPlan = vspecialcharges.ChargePerPlan;
                this.Qty = vspecialcharges.Qty;
                this.QtyType = vspecialcharges.QtyType;
                this.InsertedBy = vspecialcharges.InsertedBy;
                this.InsertedDateTime = vspecialcharges.InsertedDateTime;
                this.LastChangedBy = vspecialcharges.LastChangedBy;
                this.LastChangedDateTime = vspecialcharges.LastChangedDateTime;
            }
        }

        #endregion
        #region JSON属性
        /// <summary>
        /// SCID is the key that Equals, GetHashCode and GenerateModel's lookup all depend on.
        /// </summary>
        [JsonProperty]
        public int SCID { get; set; }
        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public int PlanID { get; set; }
        [JsonProperty]
        public int ProductCategoryID { get; set; }
        [JsonProperty]
        public int TakeoffID { get; set; }
        [JsonProperty]
        public string Area { get; set; }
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


        #endregion
        #region 生成Model 对象
        /// <summary>
        /// The stored object is fetched by SCID so that the result represents an existing record
        /// when one exists. If Get returns null, a blank object is built instead. The method only
        /// returns the object and does not save anything.
        /// </summary>
        public Zenlavo.Model.Common.VSpecialCharges GenerateModel()
        {
            Zenlavo.Model.Common.VSpecialCharges t = Zenlavo.Model.Common.VSpecialCharges.Get(this.SCID);
            if (t == null)
            {
                t = new Zenlavo.Model.Common.VSpecialCharges();
            }

            // Every field is copied unconditionally, including the audit fields. For example, JSON
            // that omits InsertedBy leaves it as "" here, and that "" replaces whatever the
            // fetched object held.
            t.SCID = this.SCID;
            t.ProjectID = this.ProjectID;
            t.PlanID = this.PlanID;
            t.ProductCategoryID = this.ProductCategoryID;
            t.TakeoffID = this.TakeoffID;
            t.Area = this.Area;
            t.Description = this.Description;
            t.ZENLAVOProductID = this.ZENLAVOProductID;
            t.PrivateStyle = this.PrivateStyle;
            t.PC = this.PC;
            t.Cost = this.Cost;
            t.UseTax = this.UseTax;
            t.GP = this.GP;
            t.GrossSell = this.GrossSell;
            t.SalesTax = this.SalesTax;
            t.NetSell = this.NetSell;
            t.Type = this.Type;
            t.StdDdct = this.StdDdct;
            t.ChargePerPlan = this.ChargePerPlan;
            t.Qty = this.Qty;
            t.QtyType = this.QtyType;
            t.InsertedBy = this.InsertedBy;
            t.InsertedDateTime = this.InsertedDateTime;
            t.LastChangedBy = this.LastChangedBy;
            t.LastChangedDateTime = this.LastChangedDateTime;

            return t;
        }

        #endregion

        /// <summary>
        /// Returns the fixed type name, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "VSpecialChargesJsonModel";
        }
        /// <summary>
        /// Equality looks only at SCID, so amounts and text are ignored. For example, two unsaved
        /// instances that both have SCID 0 compare equal, and a HashSet or Distinct keeps only one
        /// of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is VSpecialChargesJsonModel))
                return false;
            else
                return ((VSpecialChargesJsonModel)obj).SCID == this.SCID;
        }
        /// <summary>
        /// Hashing SCID alone keeps this consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SCID.GetHashCode();
        }
        /// <summary>
        /// A null input list gives an empty list, not null. Output order follows input order. A
        /// null element becomes a default-valued entry with SCID 0 because of the constructor's
        /// null check.
        /// </summary>
        public static List<VSpecialChargesJsonModel> ToJsonModel(List<Zenlavo.Model.Common.VSpecialCharges> models)
        {
            List<VSpecialChargesJsonModel> result = new List<VSpecialChargesJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new VSpecialChargesJsonModel(model));
                }
            }
            return result;
        }
    }
}
