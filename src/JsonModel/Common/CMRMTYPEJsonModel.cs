using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Defines the <see cref="CMRMTYPEJsonModel" />
    /// </summary>
    [JsonObject]
    public class CMRMTYPEJsonModel
    {
        /// <summary>
        /// Defines the <see cref="JsonConstructorAttribute" />
        /// </summary>
        [JsonConstructor]
        private CMRMTYPEJsonModel()
        {
            // This runs during deserialization, so any property missing from the JSON keeps the
            // value set here. A missing Status means Active.
            this.SeqNum = 0;

            this.DateCreated = null;

            this.CreatedBy = "";

            this.DateEdited = null;

            this.EditedBy = "";

            this.Status = CMStatusFlag.Active;

            this.Value = "";

            this.InsertedBy = "";

            this.InsertedDateTime = null;

            this.LastChangedBy = "";

            this.LastChangedDateTime = null;
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CMRMTYPEJsonModel"/> class.
        /// </summary>
        public CMRMTYPEJsonModel(CMRMTYPE cmrmtype) : this()
        {
            // A null record keeps the defaults set in the private constructor.
            if (cmrmtype != null)
            {
                // The record's TypeID is exposed as SeqNum and its RemarkType as Value.
                // GenerateModel maps them back the same way, so both sides must change together.
                this.SeqNum = cmrmtype.TypeID;
                this.DateCreated = cmrmtype.DateCreated;
                this.CreatedBy = cmrmtype.CreatedBy;
                this.DateEdited = cmrmtype.DateEdited;
                this.EditedBy = cmrmtype.EditedBy;
                this.Status = cmrmtype.StatusFlag;
                this.Value = cmrmtype.RemarkType;
                this.InsertedBy = cmrmtype.InsertedBy;
                this.InsertedDateTime = cmrmtype.InsertedDateTime;
                this.LastChangedBy = cmrmtype.LastChangedBy;
                this.LastChangedDateTime = cmrmtype.LastChangedDateTime;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the SeqNum
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the DateCreated
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        /// <summary>
        /// Gets or sets the CreatedBy
        /// </summary>
        [JsonProperty]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Gets or sets the DateEdited
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        /// <summary>
        /// Gets or sets the EditedBy
        /// </summary>
        [JsonProperty]
        public string EditedBy { get; set; }
        /// <summary>
        /// Gets or sets the Status
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CMStatusFlag.Active)]
        public CMStatusFlag Status { get; set; }
        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        [JsonProperty]
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets the InsertedBy
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Gets or sets the InsertedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Gets or sets the LastChangedBy
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Gets or sets the LastChangedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// The GenerateModel
        /// </summary>
        /// <returns>The <see cref="CMRMTYPE"/></returns>
        public CMRMTYPE GenerateModel()
        {
            // Looks up by SeqNum so an existing record is updated. If none exists, including for
            // SeqNum 0, a fresh record is built.
            CMRMTYPE cmrmtype = CMRMTYPE.Get(this.SeqNum);
            if (cmrmtype == null)
            {
                cmrmtype = new CMRMTYPE();
            }
            cmrmtype.TypeID = this.SeqNum;
            cmrmtype.StatusFlag = this.Status;
            cmrmtype.RemarkType = this.Value;
            cmrmtype.CreatedBy = this.CreatedBy;
            // The check runs after the copy, so a blank or whitespace-only CreatedBy from JSON is
            // replaced by the logged-on user. A real name is kept.
            if (string.IsNullOrWhiteSpace(cmrmtype.CreatedBy))
            {
                cmrmtype.CreatedBy = DbLogon.Username;
            }
            cmrmtype.DateCreated = this.DateCreated;
            // A null DateCreated becomes the current date. A new record never leaves here without
            // a creation date.
            if (cmrmtype.DateCreated == null)
            {
                cmrmtype.DateCreated = Date.Now;
            }
            cmrmtype.EditedBy = this.EditedBy;
            // Blank EditedBy falls back to the logged-on user, the same way CreatedBy does above.
            if (string.IsNullOrWhiteSpace(cmrmtype.EditedBy))
            {
                cmrmtype.EditedBy = DbLogon.Username;
            }
            cmrmtype.DateEdited = this.DateEdited;
            // A null DateEdited becomes the current date. Any save without an explicit edit date
            // is stamped with today.
            if (cmrmtype.DateEdited == null)
            {
                cmrmtype.DateEdited = Date.Now;
            }
            // The Inserted and LastChanged fields get no fallback. A null or empty value from JSON
            // is written through as is.
            cmrmtype.InsertedBy = this.InsertedBy;
            cmrmtype.InsertedDateTime = this.InsertedDateTime;
            cmrmtype.LastChangedBy = this.LastChangedBy;
            cmrmtype.LastChangedDateTime = this.LastChangedDateTime;
            return cmrmtype;
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            return "CMRMTYPEJsonModel";
        }

        /// <summary>
        /// compares against two objects of type CMRMTYPEJsonModel
        /// </summary>
        /// <param name="obj">the object to be compared</param>
        /// <returns>true if classes are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CMRMTYPEJsonModel))
            {
                return false;
            }

            // Identity is SeqNum only, so models that differ in every other field are still equal
            // when the ids match.
            return ((CMRMTYPEJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// The GetHashCode
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public override int GetHashCode()
        {
            // Kept in step with Equals, which compares SeqNum alone.
            return this.SeqNum.GetHashCode();
        }
        /// <summary>
        /// The ToJsonModel
        /// </summary>
        /// <param name="rmTypes">The rmTypes<see cref="List{CMRMTYPE}"/></param>
        /// <returns>The <see cref="List{CMRMTYPEJsonModel}"/></returns>
        public static List<CMRMTYPEJsonModel> ToJsonModel(List<CMRMTYPE> rmTypes)
        {
            // A null list yields an empty list. Null elements yield default models.
            List<CMRMTYPEJsonModel> listToReturn = new List<CMRMTYPEJsonModel>();

            if (rmTypes != null)
            {
                foreach (CMRMTYPE rmType in rmTypes)
                {
                    listToReturn.Add(new CMRMTYPEJsonModel(rmType));
                }
            }

            return listToReturn;
        }
        #endregion
    }
}
