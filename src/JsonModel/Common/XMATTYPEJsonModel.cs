/*
 * Moves Zenlavo.Model.Common.XMATTYPE records between their domain form and a Newtonsoft.Json
 * object. The public constructor and ToJsonModel copy domain data in. The private constructor
 * serves deserialization. GenerateModel copies the values back onto the record stored under
 * SeqNum, or onto a new one. Equality is keyed only on SeqNum.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class XMATTYPEJsonModel {
        /// <summary>
        /// Used by Json.NET during deserialization. Presetting strings to empty and dates to null
        /// means a JSON payload that omits a property still yields these values.
        /// </summary>
        [JsonConstructor]
        private XMATTYPEJsonModel() {
            MaterialType = "";
            UnitCode = "";
            TabPosition = 0;
            DisplayColor = 0;
            Unused = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SeqNum = 0;
        }

        /// <summary>
        /// With a null argument the object keeps the private constructor's defaults; otherwise all
        /// ten fields are taken over unchanged.
        /// </summary>
        public XMATTYPEJsonModel(Zenlavo.Model.Common.XMATTYPE xmattype) : this() {
            if (xmattype != null) {
                MaterialType = xmattype.MaterialType;
                UnitCode = xmattype.UnitCode;
                TabPosition = xmattype.TabPosition;
                DisplayColor = xmattype.DisplayColor;
                Unused = xmattype.Unused;
                InsertedBy = xmattype.InsertedBy;
                InsertedDateTime = xmattype.InsertedDateTime;
                LastChangedBy = xmattype.LastChangedBy;
                LastChangedDateTime = xmattype.LastChangedDateTime;
                SeqNum = xmattype.SeqNum;
            }
        }

        [JsonProperty]
        public string MaterialType { get; set; }
        [JsonProperty]
        public string UnitCode { get; set; }
        /// <summary>
        /// Held as a byte, so it ranges from 0 to 255.
        /// </summary>
        [JsonProperty]
        public byte TabPosition { get; set; }
        [JsonProperty]
        public int DisplayColor { get; set; }
        [JsonProperty]
        public string Unused { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// The lookup by SeqNum lets an incoming JSON object update the matching stored record.
        /// Every field, audit fields included, is replaced by this object's values. A null lookup
        /// result falls back to a new XMATTYPE.
        /// </summary>
        public Zenlavo.Model.Common.XMATTYPE GenerateModel() {
            var output = Zenlavo.Model.Common.XMATTYPE.Get(SeqNum);

            if (output == null)
                output = new Zenlavo.Model.Common.XMATTYPE();

            output.MaterialType = MaterialType;
            output.UnitCode = UnitCode;
            output.TabPosition = TabPosition;
            output.DisplayColor = DisplayColor;
            output.Unused = Unused;
            output.InsertedBy = InsertedBy;
            output.InsertedDateTime = InsertedDateTime;
            output.LastChangedBy = LastChangedBy;
            output.LastChangedDateTime = LastChangedDateTime;
            output.SeqNum = SeqNum;

            return output;
        }

        public override string ToString() {
            return "XMATTYPEJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so instances differing in every other field are still equal.
        /// GetHashCode uses the same key to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is XMATTYPEJsonModel && ((XMATTYPEJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list. Each element, even a null one, produces one entry, so
        /// the output count matches the input count.
        /// </summary>
        public static List<XMATTYPEJsonModel> ToJsonModel(List<Zenlavo.Model.Common.XMATTYPE> models) {
            var output = new List<XMATTYPEJsonModel>();

            if (models != null) {
                foreach (var model in models) {
                    output.Add(new XMATTYPEJsonModel(model));
                }
            }
            return output;
        }
    }
}
