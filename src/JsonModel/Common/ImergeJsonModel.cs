/*
 * Maps one Imerge record between the domain model in Zenlavo.Model.Common and a flat shape that
 * Json.NET can read and write. Going out, the public constructor or the static ToJsonModel copies
 * every field from the model. Coming in, Json.NET builds an instance through the private
 * constructor, and GenerateModel then loads the stored record by IMERGESEQNUM, or starts a new
 * one, and overwrites all of its fields. IMERGESEQNUM alone is the identity, and both Equals and
 * GetHashCode rely on it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class ImergeJsonModel {
        /// <summary>
        /// Json.NET calls this parameterless constructor when deserializing and then sets only the
        /// properties present in the JSON. Any field the payload leaves out keeps the default set
        /// here: empty strings, zeros, false flags and null timestamps.
        /// </summary>
        [JsonConstructor]
        private ImergeJsonModel() {
            this.IMERGESEQNUM = 0;
            this.PR_CODE = "";
            this.ITEM_NUM = "";
            this.ITEM_NAME = "";
            this.ITEM_DESC = "";
            this.UPCCODE = "";
            // PHY_QTY is a string while the three SYS_ quantities below are doubles, so its
            // default is empty text rather than 0.
            this.PHY_QTY = "";
            this.SYS_AVAIL = 0;
            this.SYS_RESV = 0;
            this.SYS_QTY = 0;
            this.OK = false;
            this.EXCEPTION = false;
            this.EXTRA = false;
            this.NOT_FOUND = false;
            this.RECONCILED = false;
            this.NEGS = false;
            this.STATUS = false;
            this.PREPARED = false;
            this.SYSREFNUM = 0;
            this.ADJUSTABLE = false;
            this.RECONCILESTATUS = false;
            this.STORE = 0;
            this.SCANNEDSYSREFNUM = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() sets every default first, so a null record yields an instance with
        /// IMERGESEQNUM 0 and all flags false instead of throwing.
        /// </summary>
        public ImergeJsonModel(Zenlavo.Model.Common.Imerge imerge) : this() {
            // Values are copied as they are, so a null string on the model replaces the
            // empty-string default set by this().
            if(imerge != null) { 
                this.IMERGESEQNUM = imerge.IMERGESEQNUM;
                this.PR_CODE = imerge.PR_CODE;
                this.ITEM_NUM = imerge.ITEM_NUM;
                this.ITEM_NAME = imerge.ITEM_NAME;
                this.ITEM_DESC = imerge.ITEM_DESC;
                this.UPCCODE = imerge.UPCCODE;
                this.PHY_QTY = imerge.PHY_QTY;
                this.SYS_AVAIL = imerge.SYS_AVAIL;
                this.SYS_RESV = imerge.SYS_RESV;
                this.SYS_QTY = imerge.SYS_QTY;
                this.OK = imerge.OK;
                this.EXCEPTION = imerge.EXCEPTION;
                this.EXTRA = imerge.EXTRA;
                this.NOT_FOUND = imerge.NOT_FOUND;
                this.RECONCILED = imerge.RECONCILED;
                this.NEGS = imerge.NEGS;
                this.STATUS = imerge.STATUS;
                this.PREPARED = imerge.PREPARED;
                this.SYSREFNUM = imerge.SYSREFNUM;
                this.ADJUSTABLE = imerge.ADJUSTABLE;
                this.RECONCILESTATUS = imerge.RECONCILESTATUS;
                this.STORE = imerge.STORE;
                this.SCANNEDSYSREFNUM = imerge.SCANNEDSYSREFNUM;
                this.InsertedBy = imerge.InsertedBy;
                this.InsertedDateTime = imerge.InsertedDateTime;
                this.LastChangedBy = imerge.LastChangedBy;
                this.LastChangedDateTime = imerge.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int IMERGESEQNUM { get; set; }

        [JsonProperty]
        public string PR_CODE { get; set; }

        [JsonProperty]
        public string ITEM_NUM { get; set; }

        [JsonProperty]
        public string ITEM_NAME { get; set; }

        [JsonProperty]
        public string ITEM_DESC { get; set; }

        [JsonProperty]
        public string UPCCODE { get; set; }

        [JsonProperty]
        public string PHY_QTY { get; set; }

        [JsonProperty]
        public double SYS_AVAIL { get; set; }

        [JsonProperty]
        public double SYS_RESV { get; set; }

        [JsonProperty]
        public double SYS_QTY { get; set; }

        [JsonProperty]
        public bool OK { get; set; }

        [JsonProperty]
        public bool EXCEPTION { get; set; }

        [JsonProperty]
        public bool EXTRA { get; set; }

        [JsonProperty]
        public bool NOT_FOUND { get; set; }

        [JsonProperty]
        public bool RECONCILED { get; set; }

        [JsonProperty]
        public bool NEGS { get; set; }

        [JsonProperty]
        public bool STATUS { get; set; }

        [JsonProperty]
        public bool PREPARED { get; set; }

        [JsonProperty]
        public int SYSREFNUM { get; set; }

        [JsonProperty]
        public bool ADJUSTABLE { get; set; }

        [JsonProperty]
        public bool RECONCILESTATUS { get; set; }

        [JsonProperty]
        public int STORE { get; set; }

        [JsonProperty]
        public int SCANNEDSYSREFNUM { get; set; }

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
        /// The lookup by IMERGESEQNUM decides between updating an existing record and creating one.
        /// With the default key 0, the outcome depends on what Get returns for 0.
        /// </summary>
        public Zenlavo.Model.Common.Imerge GenerateModel() {
            Zenlavo.Model.Common.Imerge imerge = Zenlavo.Model.Common.Imerge.Get(this.IMERGESEQNUM);
            if(imerge == null) { 
                imerge = new Zenlavo.Model.Common.Imerge();
            }
            // Every field is assigned, audit fields included, so a field the JSON omitted
            // overwrites the stored value with its default rather than leaving it untouched. For
            // example, JSON carrying only IMERGESEQNUM 7 and OK true still sets ITEM_NAME on the
            // record loaded for 7 to the empty string.
            imerge.IMERGESEQNUM = this.IMERGESEQNUM;
            imerge.PR_CODE = this.PR_CODE;
            imerge.ITEM_NUM = this.ITEM_NUM;
            imerge.ITEM_NAME = this.ITEM_NAME;
            imerge.ITEM_DESC = this.ITEM_DESC;
            imerge.UPCCODE = this.UPCCODE;
            imerge.PHY_QTY = this.PHY_QTY;
            imerge.SYS_AVAIL = this.SYS_AVAIL;
            imerge.SYS_RESV = this.SYS_RESV;
            imerge.SYS_QTY = this.SYS_QTY;
            imerge.OK = this.OK;
            imerge.EXCEPTION = this.EXCEPTION;
            imerge.EXTRA = this.EXTRA;
            imerge.NOT_FOUND = this.NOT_FOUND;
            imerge.RECONCILED = this.RECONCILED;
            imerge.NEGS = this.NEGS;
            imerge.STATUS = this.STATUS;
            imerge.PREPARED = this.PREPARED;
            imerge.SYSREFNUM = this.SYSREFNUM;
            imerge.ADJUSTABLE = this.ADJUSTABLE;
            imerge.RECONCILESTATUS = this.RECONCILESTATUS;
            imerge.STORE = this.STORE;
            imerge.SCANNEDSYSREFNUM = this.SCANNEDSYSREFNUM;
            imerge.InsertedBy = this.InsertedBy;
            imerge.InsertedDateTime = this.InsertedDateTime;
            imerge.LastChangedBy = this.LastChangedBy;
            imerge.LastChangedDateTime = this.LastChangedDateTime;
            return imerge;
        }

        /// <summary>
        /// Returns the fixed class name and no field values, so log output cannot tell instances
        /// apart.
        /// </summary>
        public override string ToString() {
            return "ImergeJsonModel";
        }

        /// <summary>
        /// Only the key is compared. Two instances with IMERGESEQNUM 5 but different ITEM_NAME or
        /// quantities are equal, so Distinct or a HashSet keeps just one of them.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is ImergeJsonModel && ((ImergeJsonModel)obj).IMERGESEQNUM == this.IMERGESEQNUM;
        }

        /// <summary>
        /// Hashes the same key that Equals compares, which keeps equal instances in the same
        /// bucket. Changing IMERGESEQNUM after adding an instance to a hashed set leaves it filed
        /// under the old hash.
        /// </summary>
        public override int GetHashCode() {
            return this.IMERGESEQNUM.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list rather than null. A null element is not skipped: it
        /// becomes an instance holding the defaults, with IMERGESEQNUM 0. Order and count follow
        /// the input.
        /// </summary>
        public static List<ImergeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Imerge> models) {
            List<ImergeJsonModel> json = new List<ImergeJsonModel>();
            if(models != null) {
                foreach(var model in models) {
                    json.Add(new ImergeJsonModel(model));
                }
            }
            return json;
        }
    }
}
