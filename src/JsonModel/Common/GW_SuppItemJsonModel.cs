/*
 * Converts GW_SuppItem objects to and from a JSON-serializable shape that has the same eleven
 * properties. The public constructor and ToJsonModel copy each property from model objects, and
 * Json.NET builds instances through the private constructor. GenerateModel goes the other way: it
 * loads the item that GW_SuppItem.Get returns for SeqNum, or creates a new one, and overwrites
 * every property from this object. Equals and GetHashCode both key on SeqNum alone, so in sets and
 * dictionaries instances act as values keyed by SeqNum.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class GW_SuppItemJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor, so deserialization starts from these defaults and then
        /// sets only the properties present in the JSON. A missing string property stays "" rather
        /// than null, and a missing timestamp stays null.
        /// </summary>
        [JsonConstructor]
        private GW_SuppItemJsonModel()
        {
            SeqNum                   = 0;
            RevelationStyleNumber    = "";
            SizeID                   = "";
            ColorID                  = "";
            SupplementaryProductID   = "";
            SupplementarySizeID      = "";
            SupplementaryColorID     = "";
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null gw_suppitem gives an object holding
        /// only the defaults (SeqNum 0, empty strings, null timestamps) instead of throwing.
        /// </summary>
        public GW_SuppItemJsonModel(GW_SuppItem gw_suppitem) : this()
        {
            if (gw_suppitem != null)
            {
                SeqNum                   = gw_suppitem.SeqNum;
                RevelationStyleNumber    = gw_suppitem.RevelationStyleNumber;
                SizeID                   = gw_suppitem.SizeID;
                ColorID                  = gw_suppitem.ColorID;
                SupplementaryProductID   = gw_suppitem.SupplementaryProductID;
                SupplementarySizeID      = gw_suppitem.SupplementarySizeID;
                SupplementaryColorID     = gw_suppitem.SupplementaryColorID;
                InsertedBy               = gw_suppitem.InsertedBy;
                InsertedDateTime         = gw_suppitem.InsertedDateTime;
                LastChangedBy            = gw_suppitem.LastChangedBy;
                LastChangedDateTime      = gw_suppitem.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string RevelationStyleNumber { get; set; }
        [JsonProperty]
        public string SizeID { get; set; }
        [JsonProperty]
        public string ColorID { get; set; }
        [JsonProperty]
        public string SupplementaryProductID { get; set; }
        [JsonProperty]
        public string SupplementarySizeID { get; set; }
        [JsonProperty]
        public string SupplementaryColorID { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Get must run before the copies, because its result decides whether an existing item is
        /// updated or a new one is filled. Every property, including SeqNum and the
        /// inserted/changed values, is overwritten from this object, so the stored values are
        /// replaced, not merged. Example: SeqNum 0 with Get returning null gives a new GW_SuppItem
        /// whose SeqNum is 0.
        /// </summary>
        public GW_SuppItem GenerateModel()
        {
            GW_SuppItem subject = GW_SuppItem.Get(SeqNum);
            if (subject == null)
            {
                subject = new GW_SuppItem();
            }
            
            subject.SeqNum                   = SeqNum;
            subject.RevelationStyleNumber    = RevelationStyleNumber;
            subject.SizeID                   = SizeID;
            subject.ColorID                  = ColorID;
            subject.SupplementaryProductID   = SupplementaryProductID;
            subject.SupplementarySizeID      = SupplementarySizeID;
            subject.SupplementaryColorID     = SupplementaryColorID;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        public override string ToString() => "GW_SuppItemJsonModel";

        /// <summary>
        /// Two instances with the same SeqNum are equal even if every other property differs, so
        /// two freshly defaulted instances (both SeqNum 0) are equal to each other.
        /// </summary>
        public override bool Equals(object obj) => (obj != null) && (obj is GW_SuppItemJsonModel) && (((GW_SuppItemJsonModel)obj).SeqNum == this.SeqNum);

        /// <summary>
        /// Hashes the same single key that Equals compares, which keeps the pair consistent for
        /// hashed collections.
        /// </summary>
        public override int GetHashCode() => this.SeqNum.GetHashCode();

        /// <summary>
        /// A null list gives an empty list, not null. A null element inside the list still adds an
        /// entry, which the constructor fills with defaults. Input order and duplicates are kept.
        /// </summary>
        public static List<GW_SuppItemJsonModel> ToJsonModel(List<GW_SuppItem> models)
        {
            List<GW_SuppItemJsonModel> jsonModels = new List<GW_SuppItemJsonModel>();
            if (models != null)
            {
                foreach (GW_SuppItem subject in models)
                {
                    jsonModels.Add(new GW_SuppItemJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
