/*
 * Converts between the ECInvExD model and a JSON-serializable shape, for both output and input.
 * Model values flow out through the public constructor or ToJsonModel. Incoming JSON is bound by
 * Newtonsoft.Json through the private constructor, and GenerateModel copies every property onto a
 * model returned by ECInvExD.Get for SeqNum, or onto a new one. Most line values, including
 * quantity, unit price and the charge fields, are carried as strings, while the matched-line and
 * paid fields are numeric. Equals and GetHashCode rest on SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ECInvExDJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this during deserialization because of the attribute, then
        /// overwrites only the properties present in the JSON. Anything omitted stays at these
        /// defaults: empty strings, zero numbers and null dates.
        /// </summary>
        [JsonConstructor]
        private ECInvExDJsonModel()
        {
            this.SeqNum = 0;
            this.Detail = "";
            this.POLine_Num = "";
            this.Qty = "";
            this.UOM = "";
            this.Unit_Price = "";
            this.SuppStyleNum = "";
            this.SuppStyleName = "";
            this.SuppColorNum = "";
            this.SuppColorName = "";
            this.Resv_Num = "";
            this.SideMark = "";
            this.Manf = "";
            this.SuppRoll_Num = "";
            this.Dye_Lot = "";
            this.Prod_Type = "";
            this.Item_Desc = "";
            this.Add_Item_Info = "";
            this.Ship_Charge = "";
            this.Delivery_Charge = "";
            this.Sales_Material = "";
            this.Cutting_Charge = "";
            this.Material_Charge = "";
            this.Labor_Charge = "";
            this.Pallet_Charge = "";
            this.Discount = "";
            this.Misc_Charge = "";
            this.Header_Seq_Num = 0;
            this.Seq_Num = 0;
            this.Status = "";
            this.Matched_PO_Num = "";
            this.Matched_PO_Line = 0;
            this.Paid_Unit_Price = 0;
            this.Paid_Qty = 0;
            this.Detail_Note = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults constructor first, so a null argument produces a fully defaulted
        /// instance rather than an exception. Each property name matches the model's one to one.
        /// </summary>
        public ECInvExDJsonModel(ECInvExD ecinvexd) : this()
        {
            if (ecinvexd != null)
            {
            this.SeqNum = ecinvexd.SeqNum;
            this.Detail = ecinvexd.Detail;
            this.POLine_Num = ecinvexd.POLine_Num;
            this.Qty = ecinvexd.Qty;
            this.UOM = ecinvexd.UOM;
            this.Unit_Price = ecinvexd.Unit_Price;
            this.SuppStyleNum = ecinvexd.SuppStyleNum;
            this.SuppStyleName = ecinvexd.SuppStyleName;
            this.SuppColorNum = ecinvexd.SuppColorNum;
            this.SuppColorName = ecinvexd.SuppColorName;
            this.Resv_Num = ecinvexd.Resv_Num;
            this.SideMark = ecinvexd.SideMark;
            this.Manf = ecinvexd.Manf;
            this.SuppRoll_Num = ecinvexd.SuppRoll_Num;
            this.Dye_Lot = ecinvexd.Dye_Lot;
            this.Prod_Type = ecinvexd.Prod_Type;
            this.Item_Desc = ecinvexd.Item_Desc;
            this.Add_Item_Info = ecinvexd.Add_Item_Info;
            this.Ship_Charge = ecinvexd.Ship_Charge;
            this.Delivery_Charge = ecinvexd.Delivery_Charge;
            this.Sales_Material = ecinvexd.Sales_Material;
            this.Cutting_Charge = ecinvexd.Cutting_Charge;
            this.Material_Charge = ecinvexd.Material_Charge;
            this.Labor_Charge = ecinvexd.Labor_Charge;
            this.Pallet_Charge = ecinvexd.Pallet_Charge;
            this.Discount = ecinvexd.Discount;
            this.Misc_Charge = ecinvexd.Misc_Charge;
            this.Header_Seq_Num = ecinvexd.Header_Seq_Num;
            this.Seq_Num = ecinvexd.Seq_Num;
            this.Status = ecinvexd.Status;
            this.Matched_PO_Num = ecinvexd.Matched_PO_Num;
            this.Matched_PO_Line = ecinvexd.Matched_PO_Line;
            this.Paid_Unit_Price = ecinvexd.Paid_Unit_Price;
            this.Paid_Qty = ecinvexd.Paid_Qty;
            this.Detail_Note = ecinvexd.Detail_Note;
            this.InsertedBy = ecinvexd.InsertedBy;
            this.InsertedDateTime = ecinvexd.InsertedDateTime;
            this.LastChangedBy = ecinvexd.LastChangedBy;
            this.LastChangedDateTime = ecinvexd.LastChangedDateTime;
            }
        }

        /// <summary>
        /// JsonProperty is given no name, so each C# property name here is also its JSON key, and
        /// renaming a property changes the serialized format. SeqNum is the value used by Equals,
        /// GetHashCode and the lookup in GenerateModel.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Detail { get; set; }
        [JsonProperty]
        public string POLine_Num { get; set; }
        /// <summary>
        /// Qty and Unit_Price are strings, unlike Paid_Qty and Paid_Unit_Price, which are doubles.
        /// Nothing in this class parses or formats them, so the text passes through unchanged in
        /// both directions.
        /// </summary>
        [JsonProperty]
        public string Qty { get; set; }
        [JsonProperty]
        public string UOM { get; set; }
        [JsonProperty]
        public string Unit_Price { get; set; }
        [JsonProperty]
        public string SuppStyleNum { get; set; }
        [JsonProperty]
        public string SuppStyleName { get; set; }
        [JsonProperty]
        public string SuppColorNum { get; set; }
        [JsonProperty]
        public string SuppColorName { get; set; }
        [JsonProperty]
        public string Resv_Num { get; set; }
        [JsonProperty]
        public string SideMark { get; set; }
        [JsonProperty]
        public string Manf { get; set; }
        [JsonProperty]
        public string SuppRoll_Num { get; set; }
        [JsonProperty]
        public string Dye_Lot { get; set; }
        [JsonProperty]
        public string Prod_Type { get; set; }
        [JsonProperty]
        public string Item_Desc { get; set; }
        [JsonProperty]
        public string Add_Item_Info { get; set; }
        [JsonProperty]
        public string Ship_Charge { get; set; }
        [JsonProperty]
        public string Delivery_Charge { get; set; }
        [JsonProperty]
        public string Sales_Material { get; set; }
        [JsonProperty]
        public string Cutting_Charge { get; set; }
        [JsonProperty]
        public string Material_Charge { get; set; }
        [JsonProperty]
        public string Labor_Charge { get; set; }
        [JsonProperty]
        public string Pallet_Charge { get; set; }
        [JsonProperty]
        public string Discount { get; set; }
        [JsonProperty]
        public string Misc_Charge { get; set; }
        [JsonProperty]
        public int Header_Seq_Num { get; set; }
        /// <summary>
        /// Seq_Num is a separate field from SeqNum. It is copied through but plays no part in
        /// lookup or equality.
        /// </summary>
        [JsonProperty]
        public int Seq_Num { get; set; }
        [JsonProperty]
        public string Status { get; set; }
        [JsonProperty]
        public string Matched_PO_Num { get; set; }
        [JsonProperty]
        public int Matched_PO_Line { get; set; }
        [JsonProperty]
        public double Paid_Unit_Price { get; set; }
        [JsonProperty]
        public double Paid_Qty { get; set; }
        [JsonProperty]
        public string Detail_Note { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Builds the domain object from the deserialized values. Every property, including the
        /// audit fields, is assigned from this instance, so the returned model matches the JSON
        /// exactly; for example, a payload missing Status leaves Status as an empty string on the
        /// model.
        /// </summary>
        public ECInvExD GenerateModel()
        {
            // When Get returns null for this SeqNum, a new ECInvExD is created and receives the
            // same assignments. Callers cannot tell from the result which branch ran.
            ECInvExD model = ECInvExD.Get(SeqNum);
            if (model == null)
            {
                model = new ECInvExD();
            }
            model.SeqNum = SeqNum;
            model.Detail = Detail;
            model.POLine_Num = POLine_Num;
            model.Qty = Qty;
            model.UOM = UOM;
            model.Unit_Price = Unit_Price;
            model.SuppStyleNum = SuppStyleNum;
            model.SuppStyleName = SuppStyleName;
            model.SuppColorNum = SuppColorNum;
            model.SuppColorName = SuppColorName;
            model.Resv_Num = Resv_Num;
            model.SideMark = SideMark;
            model.Manf = Manf;
            model.SuppRoll_Num = SuppRoll_Num;
            model.Dye_Lot = Dye_Lot;
            model.Prod_Type = Prod_Type;
            model.Item_Desc = Item_Desc;
            model.Add_Item_Info = Add_Item_Info;
            model.Ship_Charge = Ship_Charge;
            model.Delivery_Charge = Delivery_Charge;
            model.Sales_Material = Sales_Material;
            model.Cutting_Charge = Cutting_Charge;
            model.Material_Charge = Material_Charge;
            model.Labor_Charge = Labor_Charge;
            model.Pallet_Charge = Pallet_Charge;
            model.Discount = Discount;
            model.Misc_Charge = Misc_Charge;
            model.Header_Seq_Num = Header_Seq_Num;
            model.Seq_Num = Seq_Num;
            model.Status = Status;
            model.Matched_PO_Num = Matched_PO_Num;
            model.Matched_PO_Line = Matched_PO_Line;
            model.Paid_Unit_Price = Paid_Unit_Price;
            model.Paid_Qty = Paid_Qty;
            model.Detail_Note = Detail_Note;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "ECInvExDJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared. Two instances that differ in every other field, or both left at
        /// the default 0, count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                    obj is ECInvExDJsonModel &&
                    ((ECInvExDJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Agrees with Equals: equal instances share SeqNum and so the same hash, which means sets
        /// and dictionary keys treat entries with the same SeqNum as one.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list gives an empty list rather than null. A null element is not skipped
        /// but becomes a default-valued entry through the constructor's null check, so the output
        /// count always matches the input count.
        /// </summary>
        public static List<ECInvExDJsonModel> ToJsonModel(List<ECInvExD> models)
        {
            List<ECInvExDJsonModel> returnValue = new List<ECInvExDJsonModel>();
            if(models != null)
            {
                foreach(ECInvExD model in models)
                {
                    returnValue.Add(new ECInvExDJsonModel(model));
                }
            }
            return returnValue;
        }
    }
}
