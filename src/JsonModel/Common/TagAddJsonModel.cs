/*
 * Converts tag records between their model type and a Newtonsoft JSON shape. The model-taking
 * constructor and ToJsonModel copy every property outward. GenerateModel copies them back onto the
 * model that Get returns for the same SysID, or onto a new one when Get returns null. SysID, not
 * SeqNum, is the key for lookup, Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents a tagadd item for print labels
    /// </summary>
    [JsonObject]
    public class TagAddJsonModel
    {
        /// <summary>
        /// Newtonsoft deserialization enters here, and JSON lacking a property leaves its default,
        /// so the price fields MSRP, Retail and CTN_SellPrice read as 0 and the flags as false.
        /// </summary>
        [JsonConstructor]
        private TagAddJsonModel()
        {
            SysID = 0;
            InvNum = "";
            SeqNum = 0;
            MSRP = 0;
            Retail = 0;
            DotColor = false;
            CTN_EA = "";
            CTN_SF = "";
            CTN_SellPrice = 0;
            SpecialMessage = false;
            Extra = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public TagAddJsonModel(Zenlavo.Model.Common.TagAdd tagadd) : this()
        {
            // Null input skips the copy and leaves the defaults instead of throwing, which
            // ToJsonModel relies on for null list entries.
            if (tagadd != null)
            {
                SysID = tagadd.SysID;
                InvNum = tagadd.InvNum;
                SeqNum = tagadd.SeqNum;
                MSRP = tagadd.MSRP;
                Retail = tagadd.Retail;
                DotColor = tagadd.DotColor;
                CTN_EA = tagadd.CTN_EA;
                CTN_SF = tagadd.CTN_SF;
                CTN_SellPrice = tagadd.CTN_SellPrice;
                SpecialMessage = tagadd.SpecialMessage;
                Extra = tagadd.Extra;
                InsertedBy = tagadd.InsertedBy;
                InsertedDateTime = tagadd.InsertedDateTime;
                LastChangedBy = tagadd.LastChangedBy;
                LastChangedDateTime = tagadd.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Identity key: GenerateModel looks the record up by it, and Equals and GetHashCode use
        /// only it.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }
        [JsonProperty]
        public String InvNum { get; set; }
        /// <summary>
        /// SeqNum is carried through both ways but plays no part in lookup or equality.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public double MSRP { get; set; }
        [JsonProperty]
        public double Retail { get; set; }
        [JsonProperty]
        public bool DotColor { get; set; }
        [JsonProperty]
        public String CTN_EA { get; set; }
        [JsonProperty]
        public String CTN_SF { get; set; }
        [JsonProperty]
        public double CTN_SellPrice { get; set; }
        [JsonProperty]
        public bool SpecialMessage { get; set; }
        [JsonProperty]
        public String Extra { get; set; }
        /// <summary>
        /// User name of the person who inserted this record
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }
        /// <summary>
        /// Date and Time the record was inserted
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// User name of the person who last edited this record
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }
        /// <summary>
        /// Date and Time the record was last changed (could be inserted datetime)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates a Model for this Json Model
        /// </summary>
        public Zenlavo.Model.Common.TagAdd GenerateModel()
        {
            // Fetching by SysID before assigning makes this an update of a tag that Get finds.
            // Because every property is then overwritten, a JSON body missing Retail sets
            // model.Retail to 0 and one missing DotColor sets it to false.
            Zenlavo.Model.Common.TagAdd model = Zenlavo.Model.Common.TagAdd.Get(this.SysID);
            if (model == null)
            {
                 model = new Zenlavo.Model.Common.TagAdd();
            }
            model.SysID = SysID;
            model.InvNum = InvNum;
            model.SeqNum = SeqNum;
            model.MSRP = MSRP;
            model.Retail = Retail;
            model.DotColor = DotColor;
            model.CTN_EA = CTN_EA;
            model.CTN_SF = CTN_SF;
            model.CTN_SellPrice = CTN_SellPrice;
            model.SpecialMessage = SpecialMessage;
            model.Extra = Extra;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "TagAddJsonModel";
        }

        /// <summary>
        /// Two tags with SysID 12 and SeqNum 1 and 2 compare equal and hash alike, so only one of
        /// them survives in a HashSet or as a dictionary key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                 && obj is TagAddJsonModel
                 && (((TagAddJsonModel)obj).SysID == this.SysID);
        }

        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Models into a list of Json Models
        /// </summary>
        public static List<TagAddJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TagAdd> models)
        {
            // Null input returns an empty list, and elements keep their input order.
            List<TagAddJsonModel> jsonModels = new List<TagAddJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.TagAdd m in models)
                {
                    jsonModels.Add(new TagAddJsonModel(m));
                }
            }
            return jsonModels;
        }
    }
}
