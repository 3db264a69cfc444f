/*
 * Converts Import1Config records, which hold a sequence number, one Line string and audit fields,
 * to and from a Json.NET-friendly shape. SeqNo is the sole identity for lookup, equality and
 * hashing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class Import1ConfigJsonModel {
        /// <summary>
        /// Json.NET uses this constructor during deserialization. Properties missing from the JSON
        /// keep these defaults, so an omitted Line becomes empty text and an omitted SeqNo becomes
        /// 0.
        /// </summary>
        [JsonConstructor]
        private Import1ConfigJsonModel() {
            this.SeqNo = 0;
            this.Line = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null record leaves every default from this(). Otherwise all six fields are copied,
        /// with nulls carried over as they are.
        /// </summary>
        public Import1ConfigJsonModel(Zenlavo.Model.Common.Import1Config import1config) : this() {
            if(import1config != null) { 
                this.SeqNo = import1config.SeqNo;
                this.Line = import1config.Line;
                this.InsertedBy = import1config.InsertedBy;
                this.InsertedDateTime = import1config.InsertedDateTime;
                this.LastChangedBy = import1config.LastChangedBy;
                this.LastChangedDateTime = import1config.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNo { get; set; }

        [JsonProperty]
        public string Line { get; set; }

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
        /// Loads the stored record for SeqNo, or creates one when Get returns null. It then
        /// overwrites Line and all four audit fields with this instance's values, including any
        /// defaults left from deserialization.
        /// </summary>
        public Zenlavo.Model.Common.Import1Config GenerateModel() {
            Zenlavo.Model.Common.Import1Config import1config = Zenlavo.Model.Common.Import1Config.Get(this.SeqNo);
            if(import1config == null) { 
                import1config = new Zenlavo.Model.Common.Import1Config();
            }
            import1config.SeqNo = this.SeqNo;
            import1config.Line = this.Line;
            import1config.InsertedBy = this.InsertedBy;
            import1config.InsertedDateTime = this.InsertedDateTime;
            import1config.LastChangedBy = this.LastChangedBy;
            import1config.LastChangedDateTime = this.LastChangedDateTime;
            return import1config;
        }

        public override string ToString() {
            return "Import1ConfigJsonModel";
        }

        /// <summary>
        /// Equality ignores Line: two instances with SeqNo 3 and different lines compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is Import1ConfigJsonModel && ((Import1ConfigJsonModel)obj).SeqNo == this.SeqNo;
        }

        /// <summary>
        /// Hashes SeqNo alone, matching Equals.
        /// </summary>
        public override int GetHashCode() {
            return this.SeqNo.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. Each element, even a null one, produces one entry, and
        /// the output keeps the input order.
        /// </summary>
        public static List<Import1ConfigJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Import1Config> models) {
            List<Import1ConfigJsonModel> json = new List<Import1ConfigJsonModel>();
            if(models != null) {
                foreach(var model in models) {
                    json.Add(new Import1ConfigJsonModel(model));
                }
            }
            return json;
        }
    }
}
