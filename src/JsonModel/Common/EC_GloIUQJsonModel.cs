/*
 * Carries EC_GloIUQ records through JSON with Newtonsoft.Json. The constructors fill it from a
 * record or from deserialized JSON, GenerateModel writes it back onto the record Get finds by
 * SeqNum or onto a new one, and ToJsonModel maps whole lists. SeqNum is the key for lookup,
 * equality and hashing; FileSeqNum, UpdateSeqNum and NewSeqNum are copied as ordinary data.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;

    [JsonObject]
    public class EC_GloIUQJsonModel
    {
        /// <summary>
        /// Newtonsoft runs this before applying JSON values, so properties missing from the JSON
        /// keep these defaults: 0 for the sequence numbers, false for Average and "" for the
        /// strings.
        /// </summary>
        [JsonConstructor]
        private EC_GloIUQJsonModel()
        {
            SeqNum = 0;
            FileSeqNum = 0;
            UpdateSeqNum = 0;
            NewSeqNum = 0;
            Average = false;
            AP_InvNum = "";
            AP_Supplier = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null record leaves the defaults from this(), so the result has SeqNum 0.
        /// </summary>
        public EC_GloIUQJsonModel(EC_GloIUQ ec_gloiuq) :
            this()
        {
            if (ec_gloiuq != null)
            {
                SeqNum = ec_gloiuq.SeqNum;
                FileSeqNum = ec_gloiuq.FileSeqNum;
                UpdateSeqNum = ec_gloiuq.UpdateSeqNum;
                NewSeqNum = ec_gloiuq.NewSeqNum;
                Average = ec_gloiuq.Average;
                AP_InvNum = ec_gloiuq.AP_InvNum;
                AP_Supplier = ec_gloiuq.AP_Supplier;
                InsertedBy = ec_gloiuq.InsertedBy;
                InsertedDateTime = ec_gloiuq.InsertedDateTime;
                LastChangedBy = ec_gloiuq.LastChangedBy;
                LastChangedDateTime = ec_gloiuq.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int FileSeqNum { get; set; }

        [JsonProperty]
        public int UpdateSeqNum { get; set; }

        [JsonProperty]
        public int NewSeqNum { get; set; }

        [JsonProperty]
        public bool Average { get; set; }

        [JsonProperty]
        public string AP_InvNum { get; set; }

        [JsonProperty]
        public string AP_Supplier { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_GloIUQ GenerateModel()
        {
            // When Get returns null a new EC_GloIUQ is made; in both cases the lines below
            // overwrite all eleven fields, audit fields included.
            EC_GloIUQ model = EC_GloIUQ.Get(SeqNum);
            if (null == model)
                model = new EC_GloIUQ();
            model.SeqNum = SeqNum;
            model.FileSeqNum = FileSeqNum;
            model.UpdateSeqNum = UpdateSeqNum;
            model.NewSeqNum = NewSeqNum;
            model.Average = Average;
            model.AP_InvNum = AP_InvNum;
            model.AP_Supplier = AP_Supplier;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "EC_GloIUQJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only: two objects with SeqNum 12 and different AP_InvNum are equal, and
        /// null gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj is EC_GloIUQJsonModel)
                && (((EC_GloIUQJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashing SeqNum alone keeps hash codes consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input; order and duplicates are kept.
        /// </summary>
        public static List<EC_GloIUQJsonModel> ToJsonModel(List<EC_GloIUQ> models)
        {
            List<EC_GloIUQJsonModel> modelsJson = new List<EC_GloIUQJsonModel>();
            if (null != models)
            {
                foreach(EC_GloIUQ model in models)
                {
                    modelsJson.Add(new EC_GloIUQJsonModel(model));
                }
            }
            return modelsJson;
        }
    }
}
