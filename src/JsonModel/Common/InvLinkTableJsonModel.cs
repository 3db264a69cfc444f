/*
 * Converts InvLinkTable rows, which pair a Parent and a Child integer under a ProdType string, to
 * and from a JSON shape. SeqNum is the only key used for lookup, equality and hashing. The private
 * constructor serves Json.NET, while the public one and ToJsonModel copy models out. GenerateModel
 * writes the values back onto the stored model or onto a new one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class InvLinkTableJsonModel {
        /// <summary>
        /// Fields absent from the JSON keep these values, so an omitted Parent or Child arrives as
        /// 0 and an omitted ProdType as empty text.
        /// </summary>
        [JsonConstructor]
        private InvLinkTableJsonModel() {
            this.SeqNum = 0;
            this.ProdType = "";
            this.Parent = 0;
            this.Child = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null row leaves the defaults from this(). Otherwise all eight fields are copied as
        /// they are.
        /// </summary>
        public InvLinkTableJsonModel(Zenlavo.Model.Common.InvLinkTable invlinktable) : this() {
            if(invlinktable != null) { 
                this.SeqNum = invlinktable.SeqNum;
                this.ProdType = invlinktable.ProdType;
                this.Parent = invlinktable.Parent;
                this.Child = invlinktable.Child;
                this.InsertedBy = invlinktable.InsertedBy;
                this.InsertedDateTime = invlinktable.InsertedDateTime;
                this.LastChangedBy = invlinktable.LastChangedBy;
                this.LastChangedDateTime = invlinktable.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string ProdType { get; set; }

        [JsonProperty]
        public int Parent { get; set; }

        [JsonProperty]
        public int Child { get; set; }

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

        /// <summary>
        /// Get by SeqNum decides between updating an existing object and building a new one. All
        /// fields, Parent and Child included, are then overwritten with this instance's values.
        /// </summary>
        public Zenlavo.Model.Common.InvLinkTable GenerateModel() {
            Zenlavo.Model.Common.InvLinkTable invlinktable = Zenlavo.Model.Common.InvLinkTable.Get(this.SeqNum);
            if(invlinktable == null) { 
                invlinktable = new Zenlavo.Model.Common.InvLinkTable();
            }
            invlinktable.SeqNum = this.SeqNum;
            invlinktable.ProdType = this.ProdType;
            invlinktable.Parent = this.Parent;
            invlinktable.Child = this.Child;
            invlinktable.InsertedBy = this.InsertedBy;
            invlinktable.InsertedDateTime = this.InsertedDateTime;
            invlinktable.LastChangedBy = this.LastChangedBy;
            invlinktable.LastChangedDateTime = this.LastChangedDateTime;
            return invlinktable;
        }

        public override string ToString() {
            return "InvLinkTableJsonModel";
        }

        /// <summary>
        /// Only SeqNum counts: two links with the same SeqNum but different Parent and Child are
        /// equal, so a set of links keeps just one of them.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is InvLinkTableJsonModel && ((InvLinkTableJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum, matching Equals.
        /// </summary>
        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input and one entry per element otherwise, in input
        /// order; null elements become default entries.
        /// </summary>
        public static List<InvLinkTableJsonModel> ToJsonModel(List<Zenlavo.Model.Common.InvLinkTable> models) {
            List<InvLinkTableJsonModel> json = new List<InvLinkTableJsonModel>();
            if(models != null) {
                foreach(var model in models) {
                    json.Add(new InvLinkTableJsonModel(model));
                }
            }
            return json;
        }
    }
}
