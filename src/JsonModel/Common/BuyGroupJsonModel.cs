/*
 * Carries a BuyGroup record between JSON and the domain model. The public constructor and
 * ToJsonModel copy domain records outward. Newtonsoft.Json creates incoming instances through the
 * private constructor, and GenerateModel writes every field onto the record Get returns for
 * SeqNum, or onto a new BuyGroup. Equality and hashing also rest on SeqNum alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    /// <summary>
    /// Transfer shape for a buying-group code entry keyed by SeqNum, which sits after Prefix,
    /// GroupCode and ZENLAVOCode in field order.
    /// </summary>
    [JsonObject]
    public class BuyGroupJsonModel {

        /// <summary>
        /// Newtonsoft.Json calls this first, so a field missing from the JSON stays at these
        /// values: empty Prefix, zero codes and null dates.
        /// </summary>
        [JsonConstructor]
        private BuyGroupJsonModel() {
            Prefix = "";
            GroupCode = default(int);
            ZENLAVOCode = default(int);
            SeqNum = default(int);
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public BuyGroupJsonModel(BuyGroup buygroup) : this() {

            // A null source leaves SeqNum 0 and empty strings; otherwise each value is copied
            // unchanged.
            if (buygroup != null) {
                Prefix = buygroup.Prefix;
                GroupCode = buygroup.GroupCode;
                ZENLAVOCode = buygroup.ZENLAVOCode;
                SeqNum = buygroup.SeqNum;
                InsertedBy = buygroup.InsertedBy;
                InsertedDateTime = buygroup.InsertedDateTime;
                LastChangedBy = buygroup.LastChangedBy;
                LastChangedDateTime = buygroup.LastChangedDateTime;
            }
        }     

        [JsonProperty]
        public string Prefix { get; set; }
        [JsonProperty]
        public int GroupCode { get; set; }
        [JsonProperty]
        public int ZENLAVOCode { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public BuyGroup GenerateModel() {

            // Lookup is by SeqNum, not by Prefix or the two codes, so two entries sharing a
            // GroupCode stay separate records.
            BuyGroup model = BuyGroup.Get(SeqNum);

            if (model == null) {
                model = new BuyGroup();
            }

            // All fields are assigned, so any the JSON left out overwrite the stored values with
            // their defaults.
            model.Prefix = Prefix;
            model.GroupCode = GroupCode;
            model.ZENLAVOCode = ZENLAVOCode;
            model.SeqNum = SeqNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString() {
            return "BuyGroupJsonModel";
        }

        public override bool Equals(object obj) {
            // Only SeqNum is compared; entries with the same Prefix and codes but different SeqNum
            // values are not equal.
            return (obj != null && obj is BuyGroupJsonModel && ((BuyGroupJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }

        public static List<BuyGroupJsonModel> ToJsonModel(List<BuyGroup> models) {
            List<BuyGroupJsonModel> jsonModels = new List<BuyGroupJsonModel>();
            // Null input yields an empty list; a null element becomes a default entry with SeqNum
            // 0.
            if (models != null) {
                foreach (BuyGroup model in models) {
                    jsonModels.Add(new BuyGroupJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
