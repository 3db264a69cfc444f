/*
 * Converts XDPTCAP2 records to and from JSON for Newtonsoft.Json. Besides the key, names and audit
 * fields, each record holds three numbered series of seven values: CrossDailyQty, CrossCrews and
 * AvgNumOfMaterials, each numbered 1 through 7. The constructor and ToJsonModel copy a record out
 * field by field. GenerateModel loads the record stored under DepCapCrossID, or creates one, and
 * writes every value back. Equality and hashing use DepCapCrossID only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XDPTCAP2JsonModel
    {

        #region Constructors

        /// <summary>
        /// Json.NET uses this private constructor. All twenty-one series values start at 0, strings
        /// start empty and dates start null, so a series slot the JSON omits arrives as 0 rather
        /// than being left unset.
        /// </summary>
        [JsonConstructor]
        private XDPTCAP2JsonModel() {
            DepCapCrossID = 0;
            DepotName = "";
            MaterialType = "";
            CrossMaterialType = "";
            // The seven CrossDailyQty defaults are written as 0 but held as doubles, the same as
            // AvgNumOfMaterials; CrossCrews is int.
            CrossDailyQty1 = 0;
            CrossDailyQty2 = 0;
            CrossDailyQty3 = 0;
            CrossDailyQty4 = 0;
            CrossDailyQty5 = 0;
            CrossDailyQty6 = 0;
            CrossDailyQty7 = 0;
            Unused = "";
            CrossCrews1 = 0;
            CrossCrews2 = 0;
            CrossCrews3 = 0;
            CrossCrews4 = 0;
            CrossCrews5 = 0;
            CrossCrews6 = 0;
            CrossCrews7 = 0;
            AvgNumOfMaterials1 = 0;
            AvgNumOfMaterials2 = 0;
            AvgNumOfMaterials3 = 0;
            AvgNumOfMaterials4 = 0;
            AvgNumOfMaterials5 = 0;
            AvgNumOfMaterials6 = 0;
            AvgNumOfMaterials7 = 0;
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
        }

        /// <summary>
        /// Chaining to this() makes a null xdptcap2 produce an all-default object. With a record,
        /// every field is copied by name.
        /// </summary>
        public XDPTCAP2JsonModel(XDPTCAP2 xdptcap2)
            : this()
        {
            if (xdptcap2 != null)
            {
                this.DepCapCrossID = xdptcap2.DepCapCrossID;
                this.DepotName = xdptcap2.DepotName;
                this.MaterialType = xdptcap2.MaterialType;
                this.CrossMaterialType = xdptcap2.CrossMaterialType;
                // Each slot copies to the slot with the same number, so position 3 on the record
                // lands in position 3 here. A new slot must be added to the properties, both
                // constructors and GenerateModel to round-trip.
                this.CrossDailyQty1 = xdptcap2.CrossDailyQty1;
                this.CrossDailyQty2 = xdptcap2.CrossDailyQty2;
                this.CrossDailyQty3 = xdptcap2.CrossDailyQty3;
                this.CrossDailyQty4 = xdptcap2.CrossDailyQty4;
                this.CrossDailyQty5 = xdptcap2.CrossDailyQty5;
                this.CrossDailyQty6 = xdptcap2.CrossDailyQty6;
                this.CrossDailyQty7 = xdptcap2.CrossDailyQty7;
                this.Unused = xdptcap2.Unused;
                // CrossCrews values are int on this side. Whole numbers pass through unchanged.
                this.CrossCrews1 = xdptcap2.CrossCrews1;
                this.CrossCrews2 = xdptcap2.CrossCrews2;
                this.CrossCrews3 = xdptcap2.CrossCrews3;
                this.CrossCrews4 = xdptcap2.CrossCrews4;
                this.CrossCrews5 = xdptcap2.CrossCrews5;
                this.CrossCrews6 = xdptcap2.CrossCrews6;
                this.CrossCrews7 = xdptcap2.CrossCrews7;
                // AvgNumOfMaterials are doubles, so fractions such as 2.5 survive the copy.
                this.AvgNumOfMaterials1 = xdptcap2.AvgNumOfMaterials1;
                this.AvgNumOfMaterials2 = xdptcap2.AvgNumOfMaterials2;
                this.AvgNumOfMaterials3 = xdptcap2.AvgNumOfMaterials3;
                this.AvgNumOfMaterials4 = xdptcap2.AvgNumOfMaterials4;
                this.AvgNumOfMaterials5 = xdptcap2.AvgNumOfMaterials5;
                this.AvgNumOfMaterials6 = xdptcap2.AvgNumOfMaterials6;
                this.AvgNumOfMaterials7 = xdptcap2.AvgNumOfMaterials7;
                this.InsertedBy = xdptcap2.InsertedBy;
                this.InsertedDateTime = xdptcap2.InsertedDateTime;
                this.LastChangedBy = xdptcap2.LastChangedBy;
                this.LastChangedDateTime = xdptcap2.LastChangedDateTime;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public int DepCapCrossID { get; set; }

        [JsonProperty]
        public string  DepotName { get; set; }

        [JsonProperty]
        public string  MaterialType { get; set; }

        [JsonProperty]
        public string  CrossMaterialType { get; set; }

        /// <summary>
        /// CrossDailyQty1 through CrossDailyQty7 are doubles and serialize as JSON numbers;
        /// fractional values are kept.
        /// </summary>
        [JsonProperty]
        public double CrossDailyQty1 { get; set; }

        [JsonProperty]
        public double CrossDailyQty2 { get; set; }

        [JsonProperty]
        public double CrossDailyQty3 { get; set; }

        [JsonProperty]
        public double CrossDailyQty4 { get; set; }

        [JsonProperty]
        public double CrossDailyQty5 { get; set; }

        [JsonProperty]
        public double CrossDailyQty6 { get; set; }

        [JsonProperty]
        public double CrossDailyQty7 { get; set; }

        [JsonProperty]
        public string  Unused { get; set; }

        /// <summary>
        /// CrossCrews1 through CrossCrews7 are ints. Json.NET must read a whole number into each of
        /// them.
        /// </summary>
        [JsonProperty]
        public int CrossCrews1 { get; set; }

        [JsonProperty]
        public int CrossCrews2 { get; set; }

        [JsonProperty]
        public int CrossCrews3 { get; set; }

        [JsonProperty]
        public int CrossCrews4 { get; set; }

        [JsonProperty]
        public int CrossCrews5 { get; set; }

        [JsonProperty]
        public int CrossCrews6 { get; set; }

        [JsonProperty]
        public int CrossCrews7 { get; set; }

        /// <summary>
        /// AvgNumOfMaterials1 through AvgNumOfMaterials7 hold doubles and are copied slot by slot
        /// like the other two series.
        /// </summary>
        [JsonProperty]
        public double AvgNumOfMaterials1 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials2 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials3 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials4 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials5 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials6 { get; set; }

        [JsonProperty]
        public double AvgNumOfMaterials7 { get; set; }

        [JsonProperty]
        public string  InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string  LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region functions

        public XDPTCAP2 GenerateModel()
        {
            // DepCapCrossID selects the stored record to change. If Get returns null, a new
            // XDPTCAP2 is filled and takes this DepCapCrossID, so a JSON object whose
            // DepCapCrossID is 0 reaches whatever Get returns for 0.
            var model = Model.Common.XDPTCAP2.Get(this.DepCapCrossID);
            if (model == null)
            {
                model = new Model.Common.XDPTCAP2();
            }
            model.DepCapCrossID = this.DepCapCrossID;
            model.DepotName = this.DepotName;
            model.MaterialType = this.MaterialType;
            model.CrossMaterialType = this.CrossMaterialType;
            // The three series are written back in the same slot order they were read, so the
            // numbers stay aligned: CrossDailyQty5 here becomes CrossDailyQty5 on the record.
            model.CrossDailyQty1 = this.CrossDailyQty1;
            model.CrossDailyQty2 = this.CrossDailyQty2;
            model.CrossDailyQty3 = this.CrossDailyQty3;
            model.CrossDailyQty4 = this.CrossDailyQty4;
            model.CrossDailyQty5 = this.CrossDailyQty5;
            model.CrossDailyQty6 = this.CrossDailyQty6;
            model.CrossDailyQty7 = this.CrossDailyQty7;
            model.Unused = this.Unused;
            // CrossCrews slots go back as ints, matching the record's values.
            model.CrossCrews1 = this.CrossCrews1;
            model.CrossCrews2 = this.CrossCrews2;
            model.CrossCrews3 = this.CrossCrews3;
            model.CrossCrews4 = this.CrossCrews4;
            model.CrossCrews5 = this.CrossCrews5;
            model.CrossCrews6 = this.CrossCrews6;
            model.CrossCrews7 = this.CrossCrews7;
            // AvgNumOfMaterials slots go back as doubles in the same numbered order.
            model.AvgNumOfMaterials1 = this.AvgNumOfMaterials1;
            model.AvgNumOfMaterials2 = this.AvgNumOfMaterials2;
            model.AvgNumOfMaterials3 = this.AvgNumOfMaterials3;
            model.AvgNumOfMaterials4 = this.AvgNumOfMaterials4;
            model.AvgNumOfMaterials5 = this.AvgNumOfMaterials5;
            model.AvgNumOfMaterials6 = this.AvgNumOfMaterials6;
            model.AvgNumOfMaterials7 = this.AvgNumOfMaterials7;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Fixed class name only.
        /// </summary>
        public override string ToString()
        {
            return "XDPTCAP2JsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality depends on DepCapCrossID alone. Two rows with DepCapCrossID 9 are equal
            // even when every series value differs, and GetHashCode hashes the same key to agree
            // with Equals.
            return obj != null && obj is XDPTCAP2JsonModel && ((XDPTCAP2JsonModel)obj).DepCapCrossID == DepCapCrossID;
        }

        public override int GetHashCode()
        {
            return DepCapCrossID.GetHashCode();
        }

        /// <summary>
        /// A null input list gives an empty result. Otherwise each item becomes one model in order,
        /// and a null item becomes a model holding only the defaults, with all series at 0.
        /// </summary>
        public static List<XDPTCAP2JsonModel> ToJsonModel(List<XDPTCAP2> models)
        {
            var list = new List<XDPTCAP2JsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new XDPTCAP2JsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
