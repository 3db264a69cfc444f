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
    /// Defines the <see cref="CMPRTYPEJsonModel" />
    /// </summary>
    [JsonObject]
    public class CMPRTYPEJsonModel
    {
        /// <summary>
        /// Defines the <see cref="JsonConstructorAttribute" />
        /// </summary>
        [JsonConstructor]
        private CMPRTYPEJsonModel()
        {
            // The parameterless constructor is what Json.NET calls when deserializing. Every
            // property gets a value here first, so a property missing from the incoming JSON keeps
            // this default instead of staying unset.
            this.TypeID = 0;

            this.DateCreated = null;

            this.CreatedBy = "";

            this.DateEdited = null;

            this.EditedBy = "";

            this.Status = false;

            this.ProspectType = "";

            this.InsertedBy = "";

            this.InsertedDateTime = null;

            this.LastChangedBy = "";

            this.LastChangedDateTime = null;
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CMPRTYPEJsonModel"/> class.
        /// </summary>
        public CMPRTYPEJsonModel(CMPRTYPE cmprtype) : this()
        {
            // A null record leaves every default from the private constructor in place, so callers
            // always get a usable object.
            if (cmprtype != null)
            {
                this.TypeID = cmprtype.TypeID;
                this.DateCreated = cmprtype.DateCreated;
                this.CreatedBy = cmprtype.CreatedBy;
                this.DateEdited = cmprtype.DateEdited;
                this.EditedBy = cmprtype.EditedBy;
                this.Status = cmprtype.Status;
                this.ProspectType = cmprtype.ProspectType;
                this.InsertedBy = cmprtype.InsertedBy;
                this.InsertedDateTime = cmprtype.InsertedDateTime;
                this.LastChangedBy = cmprtype.LastChangedBy;
                this.LastChangedDateTime = cmprtype.LastChangedDateTime;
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
        /// Gets or sets the ProspectType
        /// </summary>
        [JsonProperty]
        public string ProspectType { get; set; }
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
        /// <returns>The <see cref="CMPRTYPE"/></returns>
        public CMPRTYPE GenerateModel()
        {
            // Fetching by TypeID first means an existing record is updated in place. A new record
            // is created only when no record has that id, which includes TypeID 0 from JSON that
            // omitted it.
            CMPRTYPE cmprtype = CMPRTYPE.Get(this.TypeID);
            if (cmprtype == null)
            {
                cmprtype = new CMPRTYPE();
            }
            // Every field is overwritten, including the audit fields. A property absent from the
            // JSON therefore replaces the stored value with its default (empty string or null).
            cmprtype.TypeID = this.TypeID;
            cmprtype.DateCreated = this.DateCreated;
            cmprtype.CreatedBy = this.CreatedBy;
            cmprtype.DateEdited = this.DateEdited;
            cmprtype.EditedBy = this.EditedBy;
            cmprtype.Status = this.Status;
            cmprtype.ProspectType = this.ProspectType;
            cmprtype.InsertedBy = this.InsertedBy;
            cmprtype.InsertedDateTime = this.InsertedDateTime;
            cmprtype.LastChangedBy = this.LastChangedBy;
            cmprtype.LastChangedDateTime = this.LastChangedDateTime;
            return cmprtype;
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            return "CMPRTYPEJsonModel";
        }

        /// <summary>
        /// compares against two objects of type CMPRTYPEJsonModel
        /// </summary>
        /// <param name="obj">the object to be compared</param>
        /// <returns>true if classes are equal</returns>
        public override bool Equals(object obj)
        {
            // Equality uses TypeID alone. Two unsaved models that both have TypeID 0 compare equal
            // and collapse into one entry in a set or dictionary.
            if (obj == null || !(obj is CMPRTYPEJsonModel))
            {
                return false;
            }

            return ((CMPRTYPEJsonModel)obj).TypeID == this.TypeID;
        }

        /// <summary>
        /// The GetHashCode
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public override int GetHashCode()
        {
            // Hashes the same single key that Equals compares, so equal objects always hash alike.
            return this.TypeID.GetHashCode();
        }
        /// <summary>
        /// The ToJsonModel
        /// </summary>
        /// <param name="models">The models<see cref="List{CMPRTYPE}"/></param>
        /// <returns>The <see cref="List{CMPRTYPEJsonModel}"/></returns>
        public static List<CMPRTYPEJsonModel> ToJsonModel(List<CMPRTYPE> models)
        {
            // A null input list gives an empty list rather than null. A null element inside the
            // list becomes a default model with TypeID 0.
            List<CMPRTYPEJsonModel> listToReturn = new List<CMPRTYPEJsonModel>();

            if (models != null)
            {
                foreach (CMPRTYPE model in models)
                {
                    listToReturn.Add(new CMPRTYPEJsonModel(model));
                }
            }

            return listToReturn;
        }
        #endregion
    }
}
