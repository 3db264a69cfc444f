/*
 * Carries a UserList account to and from JSON through Newtonsoft.Json. The public constructor
 * copies every field of a UserList, including Token and TokenExpire, but those two carry
 * JsonIgnore, so serialized output never contains them. Deserialization goes through the private
 * constructor, which leaves them null. GenerateModel then loads the record for SeqNum, or makes a
 * new one, and writes every other field back. ToJsonModel maps lists, and Equals and GetHashCode
 * compare SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UserListJsonModel
    {
        /// <summary>
        /// Strings default to empty rather than null, so a body without FullName or UserStatus
        /// writes empty strings onto the stored account.
        /// </summary>
        [JsonConstructor]
        private UserListJsonModel()
        {
            SeqNum = 0;
            User = "";
            IsGroup = false;
            ViewingRights = false;
            FullName = "";
            ZENLAVOName = "";
            ZENLAVOPerName = "";
            UserStatus = "";
            AlertNewPO = false;
            AlertEditPOStatus = false;
            CMRights = false;
            AlertEditLineStatusNone = false;
            AlertEditLineStatusP = false;
            AlertEditLineStatusO = false;
            AlertEditLineStatusC = false;
            AlertEditLineStatusR = false;
            AlertEditLineStatusD = false;
            AlertEditLineStatusJ = false;
            AlertEditLineStatusS = false;
            IsParameterGroup = false;
            // The access token and its expiry are never read from JSON, so an object read from
            // JSON carries none and GenerateModel keeps the stored ones.
            Token = null;
            TokenExpire = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument leaves every field at its default, Token and TokenExpire included.
        /// </summary>
        public UserListJsonModel(UserList userlist) : this()
        {
            if (userlist != null)
            {
                SeqNum = userlist.SeqNum;
                // User, FullName, ZENLAVOName and ZENLAVOPerName are copied as they stand, with no
                // trimming or change of case.
                User = userlist.User;
                IsGroup = userlist.IsGroup;
                ViewingRights = userlist.ViewingRights;
                FullName = userlist.FullName;
                ZENLAVOName = userlist.ZENLAVOName;
                ZENLAVOPerName = userlist.ZENLAVOPerName;
                UserStatus = userlist.UserStatus;
                AlertNewPO = userlist.AlertNewPO;
                AlertEditPOStatus = userlist.AlertEditPOStatus;
                CMRights = userlist.CMRights;
                // The AlertEditLineStatus flags are independent bools, one per suffix; each is
                // copied on its own, and none depends on another.
                AlertEditLineStatusNone = userlist.AlertEditLineStatusNone;
                AlertEditLineStatusP = userlist.AlertEditLineStatusP;
                AlertEditLineStatusO = userlist.AlertEditLineStatusO;
                AlertEditLineStatusC = userlist.AlertEditLineStatusC;
                AlertEditLineStatusR = userlist.AlertEditLineStatusR;
                AlertEditLineStatusD = userlist.AlertEditLineStatusD;
                AlertEditLineStatusJ = userlist.AlertEditLineStatusJ;
                AlertEditLineStatusS = userlist.AlertEditLineStatusS;
                IsParameterGroup = userlist.IsParameterGroup;
                // The access token and its expiry are kept on the object but never written to JSON.
                // TokenExpire is a string, not a DateTime, and is copied without parsing.
                Token = userlist.Token;
                TokenExpire = userlist.TokenExpire;
                InsertedBy = userlist.InsertedBy;
                InsertedDateTime = userlist.InsertedDateTime;
                LastChangedBy = userlist.LastChangedBy;
                LastChangedDateTime = userlist.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string User { get; set; }
        [JsonProperty]
        public bool IsGroup { get; set; }
        [JsonProperty]
        public bool ViewingRights { get; set; }
        [JsonProperty]
        public string FullName { get; set; }
        [JsonProperty]
        public string ZENLAVOName { get; set; }
        [JsonProperty]
        public string ZENLAVOPerName { get; set; }
        [JsonProperty]
        public string UserStatus { get; set; }
        [JsonProperty]
        public bool AlertNewPO { get; set; }
        [JsonProperty]
        public bool AlertEditPOStatus { get; set; }
        [JsonProperty]
        public bool CMRights { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusNone { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusP { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusO { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusC { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusR { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusD { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusJ { get; set; }
        [JsonProperty]
        public bool AlertEditLineStatusS { get; set; }
        [JsonProperty]
        public bool IsParameterGroup { get; set; }
        [JsonIgnore]
        public string Token { get; set; }
        [JsonIgnore]
        public string TokenExpire { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Loads the stored account by SeqNum and overwrites every field from this object, except
        /// that a null Token or TokenExpire (as on an object read from JSON) keeps the stored
        /// value. Flags that are missing from the JSON come through as false.
        /// </summary>
        public UserList GenerateModel()
        {
            // With no SeqNum in the JSON, the lookup runs with 0. If UserList.Get returns null, a
            // fresh UserList receives the values, and with a null Token here it keeps whatever
            // Token a new UserList starts with.
            UserList model = UserList.Get(SeqNum);

            if (model == null)
            {
                model = new UserList();
            }

            // All four audit fields also come from this object, so JSON without InsertedDateTime
            // writes null over the stored stamp.
            model.SeqNum = SeqNum;
            model.User = User;
            model.IsGroup = IsGroup;
            model.ViewingRights = ViewingRights;
            model.FullName = FullName;
            model.ZENLAVOName = ZENLAVOName;
            model.ZENLAVOPerName = ZENLAVOPerName;
            model.UserStatus = UserStatus;
            model.AlertNewPO = AlertNewPO;
            model.AlertEditPOStatus = AlertEditPOStatus;
            model.CMRights = CMRights;
            model.AlertEditLineStatusNone = AlertEditLineStatusNone;
            model.AlertEditLineStatusP = AlertEditLineStatusP;
            model.AlertEditLineStatusO = AlertEditLineStatusO;
            model.AlertEditLineStatusC = AlertEditLineStatusC;
            model.AlertEditLineStatusR = AlertEditLineStatusR;
            model.AlertEditLineStatusD = AlertEditLineStatusD;
            model.AlertEditLineStatusJ = AlertEditLineStatusJ;
            model.AlertEditLineStatusS = AlertEditLineStatusS;
            model.IsParameterGroup = IsParameterGroup;
            // The ?? operator tests for null only, so an empty string Token replaces the stored
            // one: a stored "abc" stays "abc" when Token is null but becomes "" when Token is "".
            // An object built from a UserList carries that account's own Token, so GenerateModel
            // on it writes the same value back.
            model.Token = Token ?? model.Token;
            model.TokenExpire = TokenExpire ?? model.TokenExpire;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Returns a fixed name, so logging the object shows neither Token nor any account field.
        /// </summary>
        public override string ToString()
        {
            return "UserListJsonModel";
        }
        public override bool Equals(object obj)
        {
            // An account and a group with the same SeqNum compare equal, since IsGroup and every
            // other field are ignored.
            return obj != null && obj is UserListJsonModel && ((UserListJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// Returns an empty list for null input and keeps the order; a null element becomes an
        /// entry of defaults. Each entry holds its source's Token and TokenExpire, yet serializing
        /// the list leaves both out.
        /// </summary>
        public static List<UserListJsonModel> ToJsonModel(List<UserList> models)
        {
            List<UserListJsonModel> jsonModels = new List<UserListJsonModel>();

            if (models != null)
            {
                foreach (UserList model in models)
                {
                    jsonModels.Add(new UserListJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
