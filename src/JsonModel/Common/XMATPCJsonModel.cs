/*
 * Converts the domain record Zenlavo.Model.Common.XMATPC to and from a JSON shape for
 * Newtonsoft.Json. A domain object enters through the public constructor, or through ToJsonModel
 * for a list. The data is serialized, and later read back through the private constructor.
 * GenerateModel then writes the values onto a stored or new domain object. Equality and hashing
 * both rest on SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class XMATPCJsonModel {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, so any property absent from
        /// the JSON keeps these defaults: an empty string rather than null, zero, false, or a null
        /// date.
        /// </summary>
        [JsonConstructor]
        private XMATPCJsonModel() {
            ProductCode = "";
            PCDescription = "";
            MaterialType = "";
            DeductCapacity = false;
            Unused = "";
            ColorCode = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SeqNum = 0;
        }

        /// <summary>
        /// A null argument leaves the defaults from the private constructor in place. Otherwise
        /// every field is copied, with the domain's Pr_Code carried as ProductCode.
        /// </summary>
        public XMATPCJsonModel(Zenlavo.Model.Common.XMATPC xmatpc) : this() {
            if (xmatpc != null) {
                ProductCode = xmatpc.Pr_Code;
                PCDescription = xmatpc.PCDescription;
                MaterialType = xmatpc.MaterialType;
                DeductCapacity = xmatpc.DeductCapacity;
                Unused = xmatpc.Unused;
                ColorCode = xmatpc.ColorCode;
                InsertedBy = xmatpc.InsertedBy;
                InsertedDateTime = xmatpc.InsertedDateTime;
                LastChangedBy = xmatpc.LastChangedBy;
                LastChangedDateTime = xmatpc.LastChangedDateTime;
                SeqNum = xmatpc.SeqNum;
            }
        }

        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string PCDescription { get; set; }
        [JsonProperty]
        public string MaterialType { get; set; }
        [JsonProperty]
        public bool DeductCapacity { get; set; }
        [JsonProperty]
        public string Unused { get; set; }
        [JsonProperty]
        public int ColorCode { get; set; }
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
        /// The existing record is fetched by SeqNum and all eleven fields are overwritten, the
        /// audit names and dates included, so the result mirrors this JSON object exactly. If the
        /// lookup returns null, a newly constructed model is filled instead.
        /// </summary>
        public Zenlavo.Model.Common.XMATPC GenerateModel() {
            var output = Zenlavo.Model.Common.XMATPC.Get(SeqNum);

            if (output == null)
                output = new Zenlavo.Model.Common.XMATPC();

            output.Pr_Code = ProductCode;
            output.PCDescription = PCDescription;
            output.MaterialType = MaterialType;
            output.DeductCapacity = DeductCapacity;
            output.Unused = Unused;
            output.ColorCode = ColorCode;
            output.InsertedBy = InsertedBy;
            output.InsertedDateTime = InsertedDateTime;
            output.LastChangedBy = LastChangedBy;
            output.LastChangedDateTime = LastChangedDateTime;
            output.SeqNum = SeqNum;

            return output;
        }

        public override string ToString() {
            return "XMATPCJsonModel";
        }

        /// <summary>
        /// Two instances with the same SeqNum are equal even when every other field differs.
        /// GetHashCode hashes the same value, so sets and dictionary keys agree with Equals.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is XMATPCJsonModel && ((XMATPCJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list gives an empty list, not null. A null element still adds an entry, one
        /// holding only the defaults, because the constructor tolerates null.
        /// </summary>
        public static List<XMATPCJsonModel> ToJsonModel(List<Zenlavo.Model.Common.XMATPC> models) {
            var output = new List<XMATPCJsonModel>();

            if (models != null) {
                foreach (var model in models) {
                    output.Add(new XMATPCJsonModel(model));
                }
            }
            return output;
        }
    }
}
