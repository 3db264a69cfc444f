/*
 * Carries a budget sheet configuration between JSON and the BudCfg domain model, keyed by
 * BudgetSheetID. The public constructor and ToJsonModel copy domain records outward.
 * Newtonsoft.Json builds incoming instances through the private constructor, and GenerateModel
 * then writes all fields onto the record Get returns for that ID, or onto a new BudCfg. Every
 * field is copied without exception, so the JSON sent back must carry the whole record, not just
 * the changed fields. Equals and GetHashCode depend only on BudgetSheetID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    [JsonObject]
    public class BudCfgJsonModel {

        /// <summary>
        /// Runs before Newtonsoft.Json assigns properties, so each property the JSON omits keeps
        /// the value set here rather than null.
        /// </summary>
        [JsonConstructor]
        private BudCfgJsonModel() {
            BudgetSheetID = default(int);
            BudgetSheetName = "";
            SingleOrAll = "";
            BegMonth = "";
            BegYear = default(int);
            M1 = "";
            M2 = "";
            M3 = "";
            M4 = "";
            M5 = "";
            M6 = "";
            M7 = "";
            M8 = "";
            M9 = "";
            M10 = "";
            M11 = "";
            M12 = "";
            M13 = "";
            CD1 = "";
            CD2 = "";
            CD3 = "";
            CD4 = "";
            CD5 = "";
            CD6 = "";
            CD7 = "";
            CD8 = "";
            CD9 = "";
            CD10 = "";
            CD11 = "";
            CD12 = "";
            CD13 = "";
            // ShowAll and DefaultSheet start false and StoreLoc starts at 0; if a client leaves
            // them out, GenerateModel still copies these defaults over the stored values.
            ShowAll = default(bool);
            DefaultSheet = default(bool);
            StoreLoc = default(int);
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public BudCfgJsonModel(BudCfg budcfg) : this() {

            // With a null budcfg the object stays at its defaults: ID 0, empty strings and false
            // flags. Otherwise each value is copied unchanged, so null strings in the source stay
            // null here.
            if (budcfg != null) {
                BudgetSheetID = budcfg.BudgetSheetID;
                BudgetSheetName = budcfg.BudgetSheetName;
                SingleOrAll = budcfg.SingleOrAll;
                BegMonth = budcfg.BegMonth;
                BegYear = budcfg.BegYear;
                M1 = budcfg.M1;
                M2 = budcfg.M2;
                M3 = budcfg.M3;
                M4 = budcfg.M4;
                M5 = budcfg.M5;
                M6 = budcfg.M6;
                M7 = budcfg.M7;
                M8 = budcfg.M8;
                M9 = budcfg.M9;
                M10 = budcfg.M10;
                M11 = budcfg.M11;
                M12 = budcfg.M12;
                M13 = budcfg.M13;
                CD1 = budcfg.CD1;
                CD2 = budcfg.CD2;
                CD3 = budcfg.CD3;
                CD4 = budcfg.CD4;
                CD5 = budcfg.CD5;
                CD6 = budcfg.CD6;
                CD7 = budcfg.CD7;
                CD8 = budcfg.CD8;
                CD9 = budcfg.CD9;
                CD10 = budcfg.CD10;
                CD11 = budcfg.CD11;
                CD12 = budcfg.CD12;
                CD13 = budcfg.CD13;
                ShowAll = budcfg.ShowAll;
                DefaultSheet = budcfg.DefaultSheet;
                StoreLoc = budcfg.StoreLoc;
                InsertedBy = budcfg.InsertedBy;
                InsertedDateTime = budcfg.InsertedDateTime;
                LastChangedBy = budcfg.LastChangedBy;
                LastChangedDateTime = budcfg.LastChangedDateTime;
            }
        }     

        /// <summary>
        /// Key for Get, Equals and GetHashCode. An omitted ID deserialises to 0, which is then
        /// looked up like any other value.
        /// </summary>
        [JsonProperty]
        public int BudgetSheetID { get; set; }
        [JsonProperty]
        public string BudgetSheetName { get; set; }
        [JsonProperty]
        public string SingleOrAll { get; set; }
        [JsonProperty]
        public string BegMonth { get; set; }
        [JsonProperty]
        public int BegYear { get; set; }
        /// <summary>
        /// M1 to M13 and CD1 to CD13 are thirteen string slots each, copied one-for-one in both
        /// directions with no parsing or range checks.
        /// </summary>
        [JsonProperty]
        public string M1 { get; set; }
        [JsonProperty]
        public string M2 { get; set; }
        [JsonProperty]
        public string M3 { get; set; }
        [JsonProperty]
        public string M4 { get; set; }
        [JsonProperty]
        public string M5 { get; set; }
        [JsonProperty]
        public string M6 { get; set; }
        [JsonProperty]
        public string M7 { get; set; }
        [JsonProperty]
        public string M8 { get; set; }
        [JsonProperty]
        public string M9 { get; set; }
        [JsonProperty]
        public string M10 { get; set; }
        [JsonProperty]
        public string M11 { get; set; }
        [JsonProperty]
        public string M12 { get; set; }
        [JsonProperty]
        public string M13 { get; set; }
        [JsonProperty]
        public string CD1 { get; set; }
        [JsonProperty]
        public string CD2 { get; set; }
        [JsonProperty]
        public string CD3 { get; set; }
        [JsonProperty]
        public string CD4 { get; set; }
        [JsonProperty]
        public string CD5 { get; set; }
        [JsonProperty]
        public string CD6 { get; set; }
        [JsonProperty]
        public string CD7 { get; set; }
        [JsonProperty]
        public string CD8 { get; set; }
        [JsonProperty]
        public string CD9 { get; set; }
        [JsonProperty]
        public string CD10 { get; set; }
        [JsonProperty]
        public string CD11 { get; set; }
        [JsonProperty]
        public string CD12 { get; set; }
        [JsonProperty]
        public string CD13 { get; set; }
        [JsonProperty]
        public bool ShowAll { get; set; }
        [JsonProperty]
        public bool DefaultSheet { get; set; }
        [JsonProperty]
        public int StoreLoc { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public BudCfg GenerateModel() {

            // Looking up by BudgetSheetID first turns this into an update of an existing sheet;
            // when Get returns null a new BudCfg is created and filled instead. For example, ID 12
            // with no stored sheet yields a new BudCfg whose BudgetSheetID is 12.
            BudCfg model = BudCfg.Get(BudgetSheetID);

            if (model == null) {
                model = new BudCfg();
            }

            // Every property is assigned, including InsertedBy and InsertedDateTime, so the stored
            // insertion stamps are replaced by whatever the JSON carried, empty or null if it
            // carried none.
            model.BudgetSheetID = BudgetSheetID;
            model.BudgetSheetName = BudgetSheetName;
            model.SingleOrAll = SingleOrAll;
            model.BegMonth = BegMonth;
            model.BegYear = BegYear;
            model.M1 = M1;
            model.M2 = M2;
            model.M3 = M3;
            model.M4 = M4;
            model.M5 = M5;
            model.M6 = M6;
            model.M7 = M7;
            model.M8 = M8;
            model.M9 = M9;
            model.M10 = M10;
            model.M11 = M11;
            model.M12 = M12;
            model.M13 = M13;
            model.CD1 = CD1;
            model.CD2 = CD2;
            model.CD3 = CD3;
            model.CD4 = CD4;
            model.CD5 = CD5;
            model.CD6 = CD6;
            model.CD7 = CD7;
            model.CD8 = CD8;
            model.CD9 = CD9;
            model.CD10 = CD10;
            model.CD11 = CD11;
            model.CD12 = CD12;
            model.CD13 = CD13;
            model.ShowAll = ShowAll;
            model.DefaultSheet = DefaultSheet;
            model.StoreLoc = StoreLoc;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            // The model is only filled and returned; this method does not save it.
            return model;
        }

        public override string ToString() {
            return "BudCfgJsonModel";
        }

        public override bool Equals(object obj) {
            // Only BudgetSheetID is compared, so two configurations with different names but the
            // same ID are equal.
            return (obj != null && obj is BudCfgJsonModel && ((BudCfgJsonModel)obj).BudgetSheetID == BudgetSheetID);
        }

        public override int GetHashCode() {
            // Matches Equals by hashing the same ID; an int hashes to its own value, so ID 12
            // hashes to 12. Keep the ID fixed while an instance sits in a hash-based collection.
            return BudgetSheetID.GetHashCode();
        }

        public static List<BudCfgJsonModel> ToJsonModel(List<BudCfg> models) {
            List<BudCfgJsonModel> jsonModels = new List<BudCfgJsonModel>();
            // A null list gives an empty list, never null; a null element inside the list becomes
            // a default instance with ID 0.
            if (models != null) {
                foreach (BudCfg model in models) {
                    jsonModels.Add(new BudCfgJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
