/*
 * Carries a UserGroupList record, which holds a GroupID and a UserID under its own SeqNum, to and
 * from JSON through Newtonsoft.Json. The private constructor supplies defaults for
 * deserialization, and the public one copies an existing UserGroupList. GenerateModel writes back
 * onto the record found by SeqNum, or onto a new one, and ToJsonModel maps lists. Equality and
 * hashing use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UserGroupListJsonModel
    {
        [JsonConstructor]
        private UserGroupListJsonModel()
        {
            SeqNum = 0;
            // GroupID and UserID fall back to 0 when the JSON omits them.
            GroupID = 0;
            UserID = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UserGroupListJsonModel(UserGroupList usergrouplist) : this()
        {
            if (usergrouplist != null)
            {
                SeqNum = usergrouplist.SeqNum;
                GroupID = usergrouplist.GroupID;
                UserID = usergrouplist.UserID;
                InsertedBy = usergrouplist.InsertedBy;
                InsertedDateTime = usergrouplist.InsertedDateTime;
                LastChangedBy = usergrouplist.LastChangedBy;
                LastChangedDateTime = usergrouplist.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int GroupID { get; set; }
        [JsonProperty]
        public int UserID { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// The lookup key is SeqNum, not the GroupID and UserID pair, so JSON carrying an existing
        /// SeqNum with a new GroupID updates that entry's GroupID rather than creating another one.
        /// </summary>
        public UserGroupList GenerateModel()
        {
            UserGroupList model = UserGroupList.Get(SeqNum);

            if (model == null)
            {
                model = new UserGroupList();
            }

            model.SeqNum = SeqNum;
            model.GroupID = GroupID;
            model.UserID = UserID;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UserGroupListJsonModel";
        }
        public override bool Equals(object obj)
        {
            // Two entries with different SeqNum but the same GroupID and UserID are not equal.
            return obj != null && obj is UserGroupListJsonModel && ((UserGroupListJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// Null input gives an empty list; order is kept, and null elements yield default-filled
        /// entries.
        /// </summary>
        public static List<UserGroupListJsonModel> ToJsonModel(List<UserGroupList> models)
        {
            List<UserGroupListJsonModel> jsonModels = new List<UserGroupListJsonModel>();

            if (models != null)
            {
                foreach (UserGroupList model in models)
                {
                    jsonModels.Add(new UserGroupListJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
