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
    /// Defines the <see cref="CMTSKTYPJsonModel" />
    /// </summary>
    [JsonObject]
    public class CMTSKTYPJsonModel
    {
        /// <summary>
        /// Defines the <see cref="JsonConstructorAttribute" />
        /// </summary>
        [JsonConstructor]
        private CMTSKTYPJsonModel()
        {
            // Json.NET uses this constructor, so these values stand in for any properties the JSON
            // omits. The colours default to 0 and Status to false.
            this.TypeID = 0;

            this.DateCreated = null;

            this.CreatedBy = "";

            this.DateEdited = null;

            this.EditedBy = "";

            this.Status = false;

            this.TaskType = "";

            this.BackColor = 0;

            this.TextColor = 0;

            this.InsertedBy = "";

            this.InsertedDateTime = null;

            this.LastChangedBy = "";

            this.LastChangedDateTime = null;
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CMTSKTYPJsonModel"/> class.
        /// </summary>
        public CMTSKTYPJsonModel(CMTSKTYP cmtsktyp) : this()
        {
            // A null record keeps all defaults, including 0 for both colour values.
            if (cmtsktyp != null)
            {
                this.TypeID = cmtsktyp.TypeID;
                this.DateCreated = cmtsktyp.DateCreated;
                this.CreatedBy = cmtsktyp.CreatedBy;
                this.DateEdited = cmtsktyp.DateEdited;
                this.EditedBy = cmtsktyp.EditedBy;
                this.Status = cmtsktyp.Status;
                this.TaskType = cmtsktyp.TaskType;
                // The colours are copied as the stored int values, with no conversion in either
                // direction.
                this.BackColor = cmtsktyp.BackColor;
                this.TextColor = cmtsktyp.TextColor;
                this.InsertedBy = cmtsktyp.InsertedBy;
                this.InsertedDateTime = cmtsktyp.InsertedDateTime;
                this.LastChangedBy = cmtsktyp.LastChangedBy;
                this.LastChangedDateTime = cmtsktyp.LastChangedDateTime;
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
        /// Gets or sets the TaskType
        /// </summary>
        [JsonProperty]
        public string TaskType { get; set; }
        /// <summary>
        /// Gets or sets the BackColor
        /// </summary>
        [JsonProperty]
        public int BackColor { get; set; }
        /// <summary>
        /// Gets or sets the TextColor
        /// </summary>
        [JsonProperty]
        public int TextColor { get; set; }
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
        /// <returns>The <see cref="CMTSKTYP"/></returns>
        public CMTSKTYP GenerateModel()
        {
            // An existing record with this TypeID is reused and updated. Otherwise a new one is
            // created, which is also the case for TypeID 0.
            CMTSKTYP cmtsktyp = CMTSKTYP.Get(this.TypeID);
            if (cmtsktyp == null)
            {
                cmtsktyp = new CMTSKTYP();
            }
            // All fields are copied straight from the JSON with no fallback for authors or dates.
            // Omitted properties overwrite stored values with their defaults.
            cmtsktyp.TypeID = this.TypeID;
            cmtsktyp.DateCreated = this.DateCreated;
            cmtsktyp.CreatedBy = this.CreatedBy;
            cmtsktyp.DateEdited = this.DateEdited;
            cmtsktyp.EditedBy = this.EditedBy;
            cmtsktyp.Status = this.Status;
            cmtsktyp.TaskType = this.TaskType;
            cmtsktyp.BackColor = this.BackColor;
            cmtsktyp.TextColor = this.TextColor;
            cmtsktyp.InsertedBy = this.InsertedBy;
            cmtsktyp.InsertedDateTime = this.InsertedDateTime;
            cmtsktyp.LastChangedBy = this.LastChangedBy;
            cmtsktyp.LastChangedDateTime = this.LastChangedDateTime;
            return cmtsktyp;
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            return "CMTSKTYPJsonModel";
        }

        /// <summary>
        /// compares against two objects of type CMTSKTYPJsonModel
        /// </summary>
        /// <param name="obj">the object to be compared</param>
        /// <returns>true if classes are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CMTSKTYPJsonModel))
            {
                return false;
            }

            // Equality is by TypeID only, so unsaved models that share TypeID 0 are treated as the
            // same item.
            return ((CMTSKTYPJsonModel)obj).TypeID == this.TypeID;
        }

        /// <summary>
        /// The GetHashCode
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public override int GetHashCode()
        {
            // Must hash the same key that Equals compares.
            return this.TypeID.GetHashCode();
        }
        /// <summary>
        /// The ToJsonModel
        /// </summary>
        /// <param name="models">The models<see cref="List{CMTSKTYP}"/></param>
        /// <returns>The <see cref="List{CMTSKTYPJsonModel}"/></returns>
        public static List<CMTSKTYPJsonModel> ToJsonModel(List<CMTSKTYP> models)
        {
            // Returns an empty list, never null, when the input is null.
            List<CMTSKTYPJsonModel> listToReturn = new List<CMTSKTYPJsonModel>();

            if (models != null)
            {
                foreach (CMTSKTYP model in models)
                {
                    listToReturn.Add(new CMTSKTYPJsonModel(model));
                }
            }

            return listToReturn;
        }
        #endregion
    }
}
