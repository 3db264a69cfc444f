/*
 * Carries a CMLINES record across JSON in both directions. The public constructor fills
 * serializable properties from a model, and GenerateModel writes them all back onto the model Get
 * returns for LineID, creating one when Get returns null. RelatedTable passes through
 * SourceDestinationHelper.Get each way, and the three Date-typed properties use
 * ZenlavoDateConverter. The private constructor's defaults apply to any field missing from the
 * JSON or from a null model. LineID alone drives equality and hashing, and ToJsonModel maps lists
 * element by element.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMLINESJsonModel
    {
        /// <summary>
        /// Json.NET deserializes through this constructor; Number defaults to false and Date to
        /// null when the JSON lacks them.
        /// </summary>
        [JsonConstructor]
        private CMLINESJsonModel()
        {
            LineID = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            RelatedTable = Model.Flags.SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Type = "";
            Number = false;
            Date = null;
            Description = "";
            Remarks = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// With a null model, every property keeps the default set by the private constructor,
        /// giving LineID 0.
        /// </summary>
        public CMLINESJsonModel(Model.Common.CMLINES cmlines) : this()
        {
            if (cmlines != null)
            {
                LineID = cmlines.LineID;
                DateCreated = cmlines.DateCreated;
                CreatedBy = cmlines.CreatedBy;
                DateEdited = cmlines.DateEdited;
                EditedBy = cmlines.EditedBy;
                // Converted to the SourceDestinationTable enum; GenerateModel converts it back
                // with the same helper.
                RelatedTable = Model.Flags.SourceDestinationHelper.Get(cmlines.RelatedTable);
                RelatedTableID = cmlines.RelatedTableID;
                Type = cmlines.Type;
                Number = cmlines.Number;
                Date = cmlines.Date;
                Description = cmlines.Description;
                Remarks = cmlines.Remarks;
                InsertedBy = cmlines.InsertedBy;
                InsertedDateTime = cmlines.InsertedDateTime;
                LastChangedBy = cmlines.LastChangedBy;
                LastChangedDateTime = cmlines.LastChangedDateTime;
            }
        }

        #region Properties

        [JsonProperty]
        public int LineID { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string EditedBy { get; set; }
        /// <summary>
        /// Unknown is passed to ZenlavoEnumConverter and also serves as the constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.SourceDestinationTable.Unknown)]
        public Model.Flags.SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public int RelatedTableID { get; set; }
        [JsonProperty]
        public string Type { get; set; }
        /// <summary>
        /// Number is a bool here, so it serializes as true or false.
        /// </summary>
        [JsonProperty]
        public bool Number { get; set; }
        /// <summary>
        /// The property shares its name with its type. In type positions C# still resolves Date to
        /// the type, while in expressions such as Date = cmlines.Date it means this property.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string Remarks { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion Properties

        #region Member Functions


        /// <summary>
        /// Loads the record by LineID and overwrites each mapped field, including the creation and
        /// edit stamps; if Get returns null, a new model is filled instead.
        /// </summary>
        public Model.Common.CMLINES GenerateModel()
        {
            Model.Common.CMLINES cmlines = Model.Common.CMLINES.Get(LineID);

            if (cmlines == null)
            {
                cmlines = new Model.Common.CMLINES();
            }

            // Assigning the key covers the new-model branch, so a newly created model is keyed by
            // LineID too.
            cmlines.LineID = LineID;
            cmlines.DateCreated = DateCreated;
            cmlines.CreatedBy = CreatedBy;
            cmlines.DateEdited = DateEdited;
            cmlines.EditedBy = EditedBy;
            cmlines.RelatedTable = Model.Flags.SourceDestinationHelper.Get(RelatedTable);
            cmlines.RelatedTableID = RelatedTableID;
            cmlines.Type = Type;
            cmlines.Number = Number;
            cmlines.Date = Date;
            cmlines.Description = Description;
            cmlines.Remarks = Remarks;
            cmlines.InsertedBy = InsertedBy;
            cmlines.InsertedDateTime = InsertedDateTime;
            cmlines.LastChangedBy = LastChangedBy;
            cmlines.LastChangedDateTime = LastChangedDateTime;

            return cmlines;
        }

        public override string ToString()
        {
            return "CMLINESJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Instances are equal when their LineIDs match, regardless of other content; all
            // instances built from null share LineID 0 and so compare equal.
            return obj != null
                && obj is CMLINESJsonModel
                && ((CMLINESJsonModel)obj).LineID == LineID;
        }

        public override int GetHashCode()
        {
            return LineID.GetHashCode();
        }

        #endregion Member Functions

        #region Static Functions

        /// <summary>
        /// Null input yields an empty list; order is kept, and null elements become default-valued
        /// entries.
        /// </summary>
        public static List<CMLINESJsonModel> ToJsonModel(List<Model.Common.CMLINES> models)
        {
            List<CMLINESJsonModel> jsonModels = new List<CMLINESJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.CMLINES model in models)
                {
                    jsonModels.Add(new CMLINESJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion Static Functions
    }
}
