/*
 * Moves one Budget row between JSON and the domain model, identified by SeqNum. Outgoing rows come
 * from the public constructor or from ToJsonModel. Incoming JSON goes through the private
 * constructor, and GenerateModel then writes every field onto the Budget that Get returns for
 * SeqNum, or onto a new Budget. BudgetSheetID is carried as ordinary data; lookups, Equals and
 * GetHashCode all use SeqNum.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    [JsonObject]
    public class BudgetJsonModel {

        /// <summary>
        /// Newtonsoft.Json calls this before assigning properties, so anything the JSON omits keeps
        /// these defaults: empty strings, false flags, 0 amounts, 0.0 for PercOfSales and null
        /// dates.
        /// </summary>
        [JsonConstructor]
        private BudgetJsonModel() {
            SeqNum = default(int);
            BudgetSheetID = default(int);
            ActCode = "";
            TieToSales = default(bool);
            PercOfSales = default(double);
            // BudAmt1 to BudAmt12 are twelve int slots, copied one-for-one with no totals or
            // checks; PercOfSales is the only double.
            BudAmt1 = default(int);
            BudAmt2 = default(int);
            BudAmt3 = default(int);
            BudAmt4 = default(int);
            BudAmt5 = default(int);
            BudAmt6 = default(int);
            BudAmt7 = default(int);
            BudAmt8 = default(int);
            BudAmt9 = default(int);
            BudAmt10 = default(int);
            BudAmt11 = default(int);
            BudAmt12 = default(int);
            FillMethod = "";
            WhichCode = "";
            TiedToMe = default(bool);
            Control = default(bool);
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public BudgetJsonModel(Budget budget) : this() {

            // A null budget leaves the defaults, so the result has SeqNum 0. Otherwise each value
            // is copied unchanged, null strings included.
            if (budget != null) {
                SeqNum = budget.SeqNum;
                BudgetSheetID = budget.BudgetSheetID;
                ActCode = budget.ActCode;
                TieToSales = budget.TieToSales;
                PercOfSales = budget.PercOfSales;
                BudAmt1 = budget.BudAmt1;
                BudAmt2 = budget.BudAmt2;
                BudAmt3 = budget.BudAmt3;
                BudAmt4 = budget.BudAmt4;
                BudAmt5 = budget.BudAmt5;
                BudAmt6 = budget.BudAmt6;
                BudAmt7 = budget.BudAmt7;
                BudAmt8 = budget.BudAmt8;
                BudAmt9 = budget.BudAmt9;
                BudAmt10 = budget.BudAmt10;
                BudAmt11 = budget.BudAmt11;
                BudAmt12 = budget.BudAmt12;
                FillMethod = budget.FillMethod;
                WhichCode = budget.WhichCode;
                TiedToMe = budget.TiedToMe;
                Control = budget.Control;
                InsertedBy = budget.InsertedBy;
                InsertedDateTime = budget.InsertedDateTime;
                LastChangedBy = budget.LastChangedBy;
                LastChangedDateTime = budget.LastChangedDateTime;
            }
        }     

        /// <summary>
        /// Key for Get, Equals and GetHashCode; an omitted SeqNum arrives as 0 and is looked up as
        /// 0.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int BudgetSheetID { get; set; }
        [JsonProperty]
        public string ActCode { get; set; }
        [JsonProperty]
        public bool TieToSales { get; set; }
        [JsonProperty]
        public double PercOfSales { get; set; }
        [JsonProperty]
        public int BudAmt1 { get; set; }
        [JsonProperty]
        public int BudAmt2 { get; set; }
        [JsonProperty]
        public int BudAmt3 { get; set; }
        [JsonProperty]
        public int BudAmt4 { get; set; }
        [JsonProperty]
        public int BudAmt5 { get; set; }
        [JsonProperty]
        public int BudAmt6 { get; set; }
        [JsonProperty]
        public int BudAmt7 { get; set; }
        [JsonProperty]
        public int BudAmt8 { get; set; }
        [JsonProperty]
        public int BudAmt9 { get; set; }
        [JsonProperty]
        public int BudAmt10 { get; set; }
        [JsonProperty]
        public int BudAmt11 { get; set; }
        [JsonProperty]
        public int BudAmt12 { get; set; }
        [JsonProperty]
        public string FillMethod { get; set; }
        [JsonProperty]
        public string WhichCode { get; set; }
        [JsonProperty]
        public bool TiedToMe { get; set; }
        [JsonProperty]
        public bool Control { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public Budget GenerateModel() {

            // Fetching by SeqNum first makes this an update of an existing row; on a null result a
            // new Budget is filled instead. For example, SeqNum 30 with no stored row yields a new
            // Budget with SeqNum 30.
            Budget model = Budget.Get(SeqNum);

            if (model == null) {
                model = new Budget();
            }

            // All fields are overwritten, flags and stamps included, so a client that sends only
            // BudAmt3 resets TieToSales, Control and the rest to their defaults.
            model.SeqNum = SeqNum;
            model.BudgetSheetID = BudgetSheetID;
            model.ActCode = ActCode;
            model.TieToSales = TieToSales;
            model.PercOfSales = PercOfSales;
            model.BudAmt1 = BudAmt1;
            model.BudAmt2 = BudAmt2;
            model.BudAmt3 = BudAmt3;
            model.BudAmt4 = BudAmt4;
            model.BudAmt5 = BudAmt5;
            model.BudAmt6 = BudAmt6;
            model.BudAmt7 = BudAmt7;
            model.BudAmt8 = BudAmt8;
            model.BudAmt9 = BudAmt9;
            model.BudAmt10 = BudAmt10;
            model.BudAmt11 = BudAmt11;
            model.BudAmt12 = BudAmt12;
            model.FillMethod = FillMethod;
            model.WhichCode = WhichCode;
            model.TiedToMe = TiedToMe;
            model.Control = Control;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            // This method only fills and returns the model; it does not save it.
            return model;
        }

        public override string ToString() {
            return "BudgetJsonModel";
        }

        public override bool Equals(object obj) {
            // Equality rests on SeqNum alone; two rows with the same SeqNum but different
            // BudgetSheetID still compare equal.
            return (obj != null && obj is BudgetJsonModel && ((BudgetJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            // Hashes the same key Equals uses, so equal rows land in the same bucket.
            return SeqNum.GetHashCode();
        }

        public static List<BudgetJsonModel> ToJsonModel(List<Budget> models) {
            List<BudgetJsonModel> jsonModels = new List<BudgetJsonModel>();
            // Null input yields an empty list; a null element becomes a default row with SeqNum 0.
            if (models != null) {
                foreach (Budget model in models) {
                    jsonModels.Add(new BudgetJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
