/*
 * Carries inventory adjustment records between the Zenlavo.Model.Common.InvAdj domain type and
 * JSON. The public constructor and ToJsonModel copy a model out field by field. After Json.NET has
 * filled an instance through the private constructor, GenerateModel finds the stored adjustment by
 * SeqNum, or creates one, and writes every field back onto it. Two date fields go through
 * ZenlavoDateConverter, while all other values are plain numbers, strings, booleans or nullable
 * DateTime. SeqNum alone identifies an instance for Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class InvAdjJsonModel {
        /// <summary>
        /// Json.NET uses this constructor and then sets only the properties in the payload, so
        /// anything omitted keeps the values below.
        /// </summary>
        [JsonConstructor]
        private InvAdjJsonModel() {
            this.SeqNum = 0;
            this.Pr_Code = "";
            this.Invent_Num = "";
            this.ItemSeqNum = 0;
            this.Supplier = "";
            this.StyleItem = "";
            this.ColorDesc = "";
            this.AP_Invoice_Num = "";
            // Both adjustment dates use the project's Date type rather than DateTime?. They stay
            // null until set and are read and written through ZenlavoDateConverter.
            this.Invent_Rcvd_Date = null;
            this.Adj_Date = null;
            this.Adj_Desc = "";
            // Amounts and costs are doubles and default to 0, so a payload that omits them cannot
            // be told apart from one that sends 0.
            this.Adj_Amt = 0;
            this.GrossMat = 0;
            this.Unit_Cost = 0;
            this.OldUnitCost = 0;
            this.Store_Loc = 0;
            // Both flags default to false, so an omitted LogicalDelete comes back false from
            // GenerateModel.
            this.PostatJournalClose = false;
            this.LogicalDelete = false;
            // BatchNum and AdjustmentID are integers separate from SeqNum and take no part in
            // equality or lookup.
            this.BatchNum = 0;
            this.AdjustmentID = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() means a null adjustment gives an instance with SeqNum 0 and the
        /// defaults. A non-null one overwrites them all, carrying any null strings or dates as they
        /// are.
        /// </summary>
        public InvAdjJsonModel(Zenlavo.Model.Common.InvAdj invadj) : this() {
            if(invadj != null) { 
                this.SeqNum = invadj.SeqNum;
                this.Pr_Code = invadj.Pr_Code;
                this.Invent_Num = invadj.Invent_Num;
                this.ItemSeqNum = invadj.ItemSeqNum;
                this.Supplier = invadj.Supplier;
                this.StyleItem = invadj.StyleItem;
                this.ColorDesc = invadj.ColorDesc;
                this.AP_Invoice_Num = invadj.AP_Invoice_Num;
                this.Invent_Rcvd_Date = invadj.Invent_Rcvd_Date;
                this.Adj_Date = invadj.Adj_Date;
                this.Adj_Desc = invadj.Adj_Desc;
                this.Adj_Amt = invadj.Adj_Amt;
                this.GrossMat = invadj.GrossMat;
                this.Unit_Cost = invadj.Unit_Cost;
                this.OldUnitCost = invadj.OldUnitCost;
                this.Store_Loc = invadj.Store_Loc;
                this.PostatJournalClose = invadj.PostatJournalClose;
                this.LogicalDelete = invadj.LogicalDelete;
                this.BatchNum = invadj.BatchNum;
                this.AdjustmentID = invadj.AdjustmentID;
                this.InsertedBy = invadj.InsertedBy;
                this.InsertedDateTime = invadj.InsertedDateTime;
                this.LastChangedBy = invadj.LastChangedBy;
                this.LastChangedDateTime = invadj.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public string Invent_Num { get; set; }

        [JsonProperty]
        public int ItemSeqNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string StyleItem { get; set; }

        [JsonProperty]
        public string ColorDesc { get; set; }

        [JsonProperty]
        public string AP_Invoice_Num { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Invent_Rcvd_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Adj_Date { get; set; }

        [JsonProperty]
        public string Adj_Desc { get; set; }

        [JsonProperty]
        public double Adj_Amt { get; set; }

        [JsonProperty]
        public double GrossMat { get; set; }

        [JsonProperty]
        public double Unit_Cost { get; set; }

        [JsonProperty]
        public double OldUnitCost { get; set; }

        [JsonProperty]
        public int Store_Loc { get; set; }

        [JsonProperty]
        public bool PostatJournalClose { get; set; }

        [JsonProperty]
        public bool LogicalDelete { get; set; }

        [JsonProperty]
        public int BatchNum { get; set; }

        [JsonProperty]
        public int AdjustmentID { get; set; }

        /// <summary>
        /// The user that created the record.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The date/time the record was created.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// The user that updated the record.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// The date/time the record was updated.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Zenlavo.Model.Common.InvAdj GenerateModel() {
            // The stored adjustment for SeqNum is reused when Get finds it; otherwise a new object
            // is built. The same payload can therefore mean an update or an insert, depending on
            // what is stored.
            Zenlavo.Model.Common.InvAdj invadj = Zenlavo.Model.Common.InvAdj.Get(this.SeqNum);
            if(invadj == null) { 
                invadj = new Zenlavo.Model.Common.InvAdj();
            }
            // All fields are overwritten, so a partial payload clears stored values. For example,
            // JSON with only SeqNum 12 and Adj_Amt 25.5 leaves Unit_Cost 0, Adj_Date null and
            // Supplier empty on the returned object.
            invadj.SeqNum = this.SeqNum;
            invadj.Pr_Code = this.Pr_Code;
            invadj.Invent_Num = this.Invent_Num;
            invadj.ItemSeqNum = this.ItemSeqNum;
            invadj.Supplier = this.Supplier;
            invadj.StyleItem = this.StyleItem;
            invadj.ColorDesc = this.ColorDesc;
            invadj.AP_Invoice_Num = this.AP_Invoice_Num;
            invadj.Invent_Rcvd_Date = this.Invent_Rcvd_Date;
            invadj.Adj_Date = this.Adj_Date;
            invadj.Adj_Desc = this.Adj_Desc;
            invadj.Adj_Amt = this.Adj_Amt;
            invadj.GrossMat = this.GrossMat;
            invadj.Unit_Cost = this.Unit_Cost;
            invadj.OldUnitCost = this.OldUnitCost;
            invadj.Store_Loc = this.Store_Loc;
            invadj.PostatJournalClose = this.PostatJournalClose;
            invadj.LogicalDelete = this.LogicalDelete;
            invadj.BatchNum = this.BatchNum;
            invadj.AdjustmentID = this.AdjustmentID;
            invadj.InsertedBy = this.InsertedBy;
            invadj.InsertedDateTime = this.InsertedDateTime;
            invadj.LastChangedBy = this.LastChangedBy;
            invadj.LastChangedDateTime = this.LastChangedDateTime;
            return invadj;
        }

        /// <summary>
        /// Fixed text with no SeqNum, so logged instances all look identical.
        /// </summary>
        public override string ToString() {
            return "InvAdjJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only, so two adjustments with SeqNum 4 but different Adj_Amt or Adj_Date
        /// are equal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is InvAdjJsonModel && ((InvAdjJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Uses the same key as Equals, so equal adjustments share a hash.
        /// </summary>
        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input yields an empty list. A null element still yields an entry holding the
        /// defaults, with SeqNum 0.
        /// </summary>
        public static List<InvAdjJsonModel> ToJsonModel(List<Zenlavo.Model.Common.InvAdj> models) {
            List<InvAdjJsonModel> json = new List<InvAdjJsonModel>();
            if(models != null) {
                foreach(var model in models) {
                    json.Add(new InvAdjJsonModel(model));
                }
            }
            return json;
        }
    }
}
