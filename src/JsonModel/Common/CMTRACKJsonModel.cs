/*
 * Carries one tracking record between the CMTRACK domain object and JSON through Newtonsoft.Json.
 * To serialize, the public constructor copies each field off the domain object. To deserialize,
 * Json.NET uses the private constructor and then fills in whatever keys the payload holds.
 * GenerateModel turns the result back into a CMTRACK, reusing the stored record for SeqNum when
 * CMTRACK.Get finds one. Equality and hashing both rest on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMTRACKJsonModel
    {
        /// <summary>
        /// Json.NET calls this when deserializing, so these values stand for every key missing from
        /// the payload: strings come out empty rather than null and RelatedTable comes out Unknown.
        /// </summary>
        [JsonConstructor]
        private CMTRACKJsonModel()
        {
            SeqNum = 0;
            Date = null;
            Time = null;
            UserName = "";
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            ActionType = false;
            Description = "";
            OldValue = "";
            NewValue = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() first means a null cmtrack yields an instance holding only the
        /// defaults rather than throwing.
        /// </summary>
        public CMTRACKJsonModel(CMTRACK cmtrack) : this()
        {
            if (cmtrack != null)
            {
                SeqNum = cmtrack.TrackID;
                Date = cmtrack.Date;
                Time = cmtrack.Time;
                UserName = cmtrack.UserName;
                // The table is held here as a SourceDestinationTable enum converted through
                // SourceDestinationHelper.Get, and GenerateModel uses the other overload of the
                // same helper to convert it back.
                RelatedTable = SourceDestinationHelper.Get(cmtrack.RelatedTable);
                RelatedTableID = cmtrack.RelatedTableID;
                ActionType = cmtrack.ActionType;
                Description = cmtrack.Description;
                OldValue = cmtrack.OldValue;
                NewValue = cmtrack.NewValue;
                InsertedBy = cmtrack.InsertedBy;
                InsertedDateTime = cmtrack.InsertedDateTime;
                LastChangedBy = cmtrack.LastChangedBy;
                LastChangedDateTime = cmtrack.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time Time { get; set; }
        [JsonProperty]
        public string UserName { get; set; }
        /// <summary>
        /// Json.NET passes Unknown to the ZenlavoEnumConverter constructor as its parameter.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public int RelatedTableID { get; set; }
        [JsonProperty]
        public bool ActionType { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string OldValue { get; set; }
        [JsonProperty]
        public string NewValue { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public CMTRACK GenerateModel()
        {
            // Looking up by SeqNum first means an existing record is updated in place with every
            // field below overwritten. A miss falls through to a fresh CMTRACK, and the key is
            // copied into TrackID either way.
            CMTRACK model = CMTRACK.Get(SeqNum);
            if (model == null)
            {
                model = new CMTRACK();
            }
            model.TrackID = SeqNum;
            model.Date = Date;
            model.Time = Time;
            model.UserName = UserName;
            model.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            model.RelatedTableID = RelatedTableID;
            model.ActionType = ActionType;
            model.Description = Description;
            model.OldValue = OldValue;
            model.NewValue = NewValue;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "CMTRACKJsonModel";
        }

        /// <summary>
        /// Two models are equal whenever their SeqNum matches, whatever their other fields hold,
        /// and GetHashCode hashes the same key so both agree in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is CMTRACKJsonModel) && (((CMTRACKJsonModel)obj).SeqNum == SeqNum));
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list; otherwise the output keeps the input order one to one,
        /// and a null element becomes a default-valued model.
        /// </summary>
        public static List<CMTRACKJsonModel> ToJsonModel(List<CMTRACK> models)
        {
            List<CMTRACKJsonModel> result = new List<CMTRACKJsonModel>();
            if (models != null)
            {
                foreach(CMTRACK model in models)
                {
                    result.Add(new CMTRACKJsonModel(model));
                }
            }
            return result;
        }
    }
}
