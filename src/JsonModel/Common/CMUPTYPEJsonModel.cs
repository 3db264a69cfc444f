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
    /// Defines the <see cref="CMUPTYPEJsonModel" />
    /// </summary>
    [JsonObject]
    public class CMUPTYPEJsonModel
    {
        /// <summary>
        /// Defines the <see cref="JsonConstructorAttribute" />
        /// </summary>
        [JsonConstructor]
        private CMUPTYPEJsonModel()
        {
            // Deserialization starts from these values, so properties missing from the JSON arrive
            // as empty strings, null dates or false.
            this.TypeID = 0;

            this.DateCreated = null;

            this.CreatedBy = "";

            this.DateEdited = null;

            this.EditedBy = "";

            this.Status = false;

            this.UpType = "";

            this.InsertedBy = "";

            this.InsertedDateTime = null;

            this.LastChangedBy = "";

            this.LastChangedDateTime = null;
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CMUPTYPEJsonModel"/> class.
        /// </summary>
        public CMUPTYPEJsonModel(CMUPTYPE cmuptype) : this()
        {
            // A null record keeps the defaults set above.
            if (cmuptype != null)
            {
                this.TypeID = cmuptype.TypeID;
                this.DateCreated = cmuptype.DateCreated;
                this.CreatedBy = cmuptype.CreatedBy;
                this.DateEdited = cmuptype.DateEdited;
                this.EditedBy = cmuptype.EditedBy;
                this.Status = cmuptype.Status;
                this.UpType = cmuptype.UpType;
                this.InsertedBy = cmuptype.InsertedBy;
                this.InsertedDateTime = cmuptype.InsertedDateTime;
                this.LastChangedBy = cmuptype.LastChangedBy;
                this.LastChangedDateTime = cmuptype.LastChangedDateTime;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the TypeID
        /// </summary>
        [JsonProperty]
        public int TypeID { get; set; }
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
        public bool Status { get; set; }
        /// <summary>
        /// Gets or sets the UpType
        /// </summary>
        [JsonProperty]
        public string UpType { get; set; }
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
        /// <returns>The <see cref="CMUPTYPE"/></returns>
        public CMUPTYPE GenerateModel()
        {
            // Reuses the stored record when the TypeID exists. Otherwise a new record is built, as
            // with TypeID 0.
            CMUPTYPE cmuptype = CMUPTYPE.Get(this.TypeID);
            if (cmuptype == null)
            {
                cmuptype = new CMUPTYPE();
            }
            // Every field is overwritten from the JSON, audit fields included, and no author or
            // date is filled in when missing.
            cmuptype.TypeID = this.TypeID;
            cmuptype.DateCreated = this.DateCreated;
            cmuptype.CreatedBy = this.CreatedBy;
            cmuptype.DateEdited = this.DateEdited;
            cmuptype.EditedBy = this.EditedBy;
            cmuptype.Status = this.Status;
            cmuptype.UpType = this.UpType;
            cmuptype.InsertedBy = this.InsertedBy;
            cmuptype.InsertedDateTime = this.InsertedDateTime;
            cmuptype.LastChangedBy = this.LastChangedBy;
            cmuptype.LastChangedDateTime = this.LastChangedDateTime;
            return cmuptype;
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            return "CMUPTYPEJsonModel";
        }

        /// <summary>
        /// compares against two objects of type CMUPTYPEJsonModel
        /// </summary>
        /// <param name="obj">the object to be compared</param>
        /// <returns>true if classes are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CMUPTYPEJsonModel))
            {
                return false;
            }

            // Only TypeID decides equality. Unsaved models with TypeID 0 are equal to each other.
            return ((CMUPTYPEJsonModel)obj).TypeID == this.TypeID;
        }

        /// <summary>
        /// The GetHashCode
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public override int GetHashCode()
        {
            // Matches Equals by hashing TypeID alone.
            return this.TypeID.GetHashCode();
        }
        /// <summary>
        /// The ToJsonModel
        /// </summary>
        /// <param name="models">The models<see cref="List{CMUPTYPE}"/></param>
        /// <returns>The <see cref="List{CMUPTYPEJsonModel}"/></returns>
        public static List<CMUPTYPEJsonModel> ToJsonModel(List<CMUPTYPE> models)
        {
            // A null input gives an empty list. Null elements become default models.
            List<CMUPTYPEJsonModel> listToReturn = new List<CMUPTYPEJsonModel>();

            if (models != null)
            {
                foreach (CMUPTYPE model in models)
                {
                    listToReturn.Add(new CMUPTYPEJsonModel(model));
                }
            }

            return listToReturn;
        }
        #endregion
    }
}
