/*
 * Carries a UserCount record to and from JSON through Newtonsoft.Json. Unlike the SeqNum-keyed
 * models beside it, this one is keyed by UserNo: GenerateModel looks the record up by UserNo, and
 * Equals and GetHashCode compare only UserNo. The private constructor supplies defaults for
 * deserialization, and the public one copies an existing UserCount.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UserCountJsonModel
    {
        [JsonConstructor]
        private UserCountJsonModel()
        {
            UserNo = 0;
            UserName = "";
            // A JSON body without ProcessCount therefore reads as false, and GenerateModel writes
            // that false onto the stored record.
            ProcessCount = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UserCountJsonModel(UserCount usercount) : this()
        {
            if (usercount != null)
            {
                UserNo = usercount.UserNo;
                UserName = usercount.UserName;
                ProcessCount = usercount.ProcessCount;
                InsertedBy = usercount.InsertedBy;
                InsertedDateTime = usercount.InsertedDateTime;
                LastChangedBy = usercount.LastChangedBy;
                LastChangedDateTime = usercount.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int UserNo { get; set; }
        [JsonProperty]
        public string UserName { get; set; }
        [JsonProperty]
        public bool ProcessCount { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Fetches the stored UserCount for UserNo (0 when the JSON gave none) and overwrites all
        /// seven fields; when Get returns null, a new UserCount is filled instead.
        /// </summary>
        public UserCount GenerateModel()
        {
            UserCount model = UserCount.Get(UserNo);

            if (model == null)
            {
                model = new UserCount();
            }

            model.UserNo = UserNo;
            model.UserName = UserName;
            model.ProcessCount = ProcessCount;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UserCountJsonModel";
        }
        public override bool Equals(object obj)
        {
            // Two objects for the same UserNo are equal even when their UserName or ProcessCount
            // differ.
            return obj != null && obj is UserCountJsonModel && ((UserCountJsonModel)obj).UserNo == this.UserNo;
        }
        public override int GetHashCode() { return this.UserNo.GetHashCode(); }

        /// <summary>
        /// Null input yields an empty list; each element, null included, becomes one entry in the
        /// same order.
        /// </summary>
        public static List<UserCountJsonModel> ToJsonModel(List<UserCount> models)
        {
            List<UserCountJsonModel> jsonModels = new List<UserCountJsonModel>();

            if (models != null)
            {
                foreach (UserCount model in models)
                {
                    jsonModels.Add(new UserCountJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
