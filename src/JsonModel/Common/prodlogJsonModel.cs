/*
 * Maps prodlog entries between the domain model and JSON, carrying a user id, an execution time,
 * an action and an action comment. The lowercase seqnum is the key. GenerateModel applies the JSON
 * values to the entry that Get returns for that key, or to a new entry. Equals and GetHashCode
 * compare seqnum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class prodlogJsonModel
    {
        /// <summary>
        /// Newtonsoft builds instances through this constructor. Absent fields keep these defaults.
        /// </summary>
        [JsonConstructor]
        private prodlogJsonModel()
        {
			seqnum = 0;
			UID = "";
			ExecTime = null;
			Act = "";
			// Unlike the other string fields, which start empty, ActComm starts as null.
			ActComm = null;
            InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

        /// <summary>
        /// With a null entry, no copy happens and the defaults remain.
        /// </summary>
        public prodlogJsonModel(Zenlavo.Model.Common.prodlog prodlog) : this()
        {
            if (prodlog != null)
            {
				seqnum = prodlog.seqnum;
				UID = prodlog.UID;
				ExecTime = prodlog.ExecTime;
				Act = prodlog.Act;
				ActComm = prodlog.ActComm;
				InsertedBy = prodlog.InsertedBy;
				InsertedDateTime = prodlog.InsertedDateTime;
				LastChangedBy = prodlog.LastChangedBy;
				LastChangedDateTime = prodlog.LastChangedDateTime;
			}
        }

		[JsonProperty] public Int32 seqnum { get; set; }
		[JsonProperty] public String UID { get; set; }
		[JsonProperty] public DateTime? ExecTime { get; set; }
		[JsonProperty] public String Act { get; set; }
		[JsonProperty] public String ActComm { get; set; }
		[JsonProperty] public String InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public String LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		public Zenlavo.Model.Common.prodlog GenerateModel()
        {
            // If Get finds an entry for seqnum, it is changed in place; otherwise a new entry is
            // created. All fields are overwritten, including ExecTime and the audit fields.
            Zenlavo.Model.Common.prodlog prodlog = Zenlavo.Model.Common.prodlog.Get(this.seqnum) ?? new Zenlavo.Model.Common.prodlog();

            prodlog.seqnum = this.seqnum;
            prodlog.UID = this.UID;
            prodlog.ExecTime = this.ExecTime;
            prodlog.Act = this.Act;
            prodlog.ActComm = this.ActComm;
            prodlog.InsertedBy = this.InsertedBy;
            prodlog.InsertedDateTime = this.InsertedDateTime;
            prodlog.LastChangedBy = this.LastChangedBy;
            prodlog.LastChangedDateTime = this.LastChangedDateTime;

            return prodlog;
        }

		public override string ToString()
        {
        	return "prodlogJsonModel";
        }

        /// <summary>
        /// Only seqnum is compared, so two entries with seqnum 8 are equal whatever their actions
        /// are.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is prodlogJsonModel)) return false;
            prodlogJsonModel mObj = (prodlogJsonModel)obj;

            return mObj.seqnum == this.seqnum;
        }

        public override int GetHashCode()
        {
            return this.seqnum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list, and each element maps to one entry in order.
        /// </summary>
        public static List<prodlogJsonModel> ToJsonModel(List<Zenlavo.Model.Common.prodlog> models)
        {
            List<prodlogJsonModel> jsons = new List<prodlogJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsons.Add(new prodlogJsonModel(model));
                }
            }
            return jsons;
        }
    }
}
