/*
 * Carries a UserGroup record to and from JSON through Newtonsoft.Json. The private constructor
 * gives deserialization its defaults, and the public one copies an existing UserGroup.
 * GenerateModel writes the values onto the record found by SeqNum, or onto a new one, and
 * ToJsonModel maps lists. Equals and GetHashCode use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UserGroupJsonModel
    {
        [JsonConstructor]
        private UserGroupJsonModel()
        {
            SeqNum = 0;
            UserSeqNum = 0;
            // UserSeqNum and UserToImitate default to 0 when absent from the JSON, and both are
            // copied as plain ints in both directions.
            UserToImitate = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UserGroupJsonModel(UserGroup usergroup) : this()
        {
            if (usergroup != null)
            {
                SeqNum = usergroup.SeqNum;
                UserSeqNum = usergroup.UserSeqNum;
                UserToImitate = usergroup.UserToImitate;
                InsertedBy = usergroup.InsertedBy;
                InsertedDateTime = usergroup.InsertedDateTime;
                LastChangedBy = usergroup.LastChangedBy;
                LastChangedDateTime = usergroup.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int UserSeqNum { get; set; }
        [JsonProperty]
        public int UserToImitate { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Overwrites SeqNum, both user numbers and all four audit fields on the fetched record; a
        /// null from UserGroup.Get leads to a new UserGroup instead.
        /// </summary>
        public UserGroup GenerateModel()
        {
            UserGroup model = UserGroup.Get(SeqNum);

            if (model == null)
            {
                model = new UserGroup();
            }

            model.SeqNum = SeqNum;
            model.UserSeqNum = UserSeqNum;
            model.UserToImitate = UserToImitate;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UserGroupJsonModel";
        }
        public override bool Equals(object obj)
        {
            // Equality ignores UserSeqNum and UserToImitate, so two objects with SeqNum 3 are
            // equal whatever users they hold.
            return obj != null && obj is UserGroupJsonModel && ((UserGroupJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// A null list returns an empty one; order is kept, and each element, null or not, gives
        /// one entry.
        /// </summary>
        public static List<UserGroupJsonModel> ToJsonModel(List<UserGroup> models)
        {
            List<UserGroupJsonModel> jsonModels = new List<UserGroupJsonModel>();

            if (models != null)
            {
                foreach (UserGroup model in models)
                {
                    jsonModels.Add(new UserGroupJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
