/*
 * Carries a UserCountNew record to and from JSON through Newtonsoft.Json, with the same fields as
 * UserCountJsonModel plus CheckInDateSeq and CheckInTimeSeq. Records are keyed by UserNo:
 * GenerateModel looks them up by it, and Equals and GetHashCode compare only it. The private
 * constructor feeds deserialization with defaults, the public one copies an existing UserCountNew,
 * and ToJsonModel maps lists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UserCountNewJsonModel
    {
        [JsonConstructor]
        private UserCountNewJsonModel()
        {
            UserNo = 0;
            UserName = "";
            ProcessCount = false;
            // Both check-in values default to 0 when the JSON omits them, and GenerateModel then
            // writes 0 over the stored values.
            CheckInDateSeq = 0;
            CheckInTimeSeq = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UserCountNewJsonModel(UserCountNew usercountnew) : this()
        {
            if (usercountnew != null)
            {
                UserNo = usercountnew.UserNo;
                UserName = usercountnew.UserName;
                ProcessCount = usercountnew.ProcessCount;
                // These are plain int copies; no conversion to a date or time happens here.
                CheckInDateSeq = usercountnew.CheckInDateSeq;
                CheckInTimeSeq = usercountnew.CheckInTimeSeq;
                InsertedBy = usercountnew.InsertedBy;
                InsertedDateTime = usercountnew.InsertedDateTime;
                LastChangedBy = usercountnew.LastChangedBy;
                LastChangedDateTime = usercountnew.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int UserNo { get; set; }
        [JsonProperty]
        public string UserName { get; set; }
        [JsonProperty]
        public bool ProcessCount { get; set; }
        [JsonProperty]
        public int CheckInDateSeq { get; set; }
        [JsonProperty]
        public int CheckInTimeSeq { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from the record UserCountNew.Get returns for UserNo, or from a new one when it
        /// returns null, and sets all nine fields from this object, audit stamps included.
        /// </summary>
        public UserCountNew GenerateModel()
        {
            UserCountNew model = UserCountNew.Get(UserNo);

            if (model == null)
            {
                model = new UserCountNew();
            }

            model.UserNo = UserNo;
            model.UserName = UserName;
            model.ProcessCount = ProcessCount;
            model.CheckInDateSeq = CheckInDateSeq;
            model.CheckInTimeSeq = CheckInTimeSeq;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UserCountNewJsonModel";
        }
        public override bool Equals(object obj)
        {
            // A UserCountJsonModel with the same UserNo is not equal, because the type test fails
            // first.
            return obj != null && obj is UserCountNewJsonModel && ((UserCountNewJsonModel)obj).UserNo == this.UserNo;
        }
        public override int GetHashCode() { return this.UserNo.GetHashCode(); }

        /// <summary>
        /// An absent list gives an empty result, not null; order is preserved, and null elements
        /// become default-filled entries.
        /// </summary>
        public static List<UserCountNewJsonModel> ToJsonModel(List<UserCountNew> models)
        {
            List<UserCountNewJsonModel> jsonModels = new List<UserCountNewJsonModel>();

            if (models != null)
            {
                foreach (UserCountNew model in models)
                {
                    jsonModels.Add(new UserCountNewJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
