/*
 * Carries a CMCUSCL record across JSON. The public constructor copies a model into serializable
 * properties, and GenerateModel copies every one of them back onto the model Get returns for
 * CustListID, or onto a new model when Get returns null. RelatedTable is translated through
 * SourceDestinationHelper.Get in both directions, turning the model's value into the
 * SourceDestinationTable enum and back. Defaults from the private constructor fill anything
 * missing from the JSON or from a null model. Equality and hashing use CustListID only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMCUSCLJsonModel
    {
        /// <summary>
        /// Used by Json.NET when deserializing; properties absent from the JSON keep these values,
        /// with RelatedTable falling back to Unknown.
        /// </summary>
        [JsonConstructor]
        private CMCUSCLJsonModel()
        {
            CustListID = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            RelatedTable = Model.Flags.SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Item = "";
            AssignedTo = "";
            Status = false;
            Details = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to the private constructor means a null argument leaves all defaults in place
        /// instead of failing on member access.
        /// </summary>
        public CMCUSCLJsonModel(Model.Common.CMCUSCL cmcuscl) : this()
        {
            if (cmcuscl != null)
            {
                CustListID = cmcuscl.CustListID;
                DateCreated = cmcuscl.DateCreated;
                CreatedBy = cmcuscl.CreatedBy;
                DateEdited = cmcuscl.DateEdited;
                EditedBy = cmcuscl.EditedBy;
                // SourceDestinationHelper.Get converts the model's RelatedTable into the enum;
                // GenerateModel calls Get with the enum to convert it back.
                RelatedTable = Model.Flags.SourceDestinationHelper.Get(cmcuscl.RelatedTable);
                RelatedTableID = cmcuscl.RelatedTableID;
                Item = cmcuscl.Item;
                AssignedTo = cmcuscl.AssignedTo;
                Status = cmcuscl.Status;
                Details = cmcuscl.Details;
                InsertedBy = cmcuscl.InsertedBy;
                InsertedDateTime = cmcuscl.InsertedDateTime;
                LastChangedBy = cmcuscl.LastChangedBy;
                LastChangedDateTime = cmcuscl.LastChangedDateTime;
            }
        }

        #region Properties

        [JsonProperty]
        public int CustListID { get; set; }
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
        /// ZenlavoEnumConverter is given Unknown as its argument, the same value the private
        /// constructor uses as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.SourceDestinationTable.Unknown)]
        public Model.Flags.SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public int RelatedTableID { get; set; }
        [JsonProperty]
        public string Item { get; set; }
        [JsonProperty]
        public string AssignedTo { get; set; }
        [JsonProperty]
        public bool Status { get; set; }
        [JsonProperty]
        public string Details { get; set; }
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
        /// Overwrites every mapped field, including the creation and edit stamps, on the record Get
        /// returns for CustListID; model members not listed keep that record's values.
        /// </summary>
        public Model.Common.CMCUSCL GenerateModel()
        {
            Model.Common.CMCUSCL cmcuscl = Model.Common.CMCUSCL.Get(CustListID);

            if (cmcuscl == null)
            {
                cmcuscl = new Model.Common.CMCUSCL();
            }

            // Needed for the new-model branch, so the fresh record takes CustListID as its key.
            cmcuscl.CustListID = CustListID;
            cmcuscl.DateCreated = DateCreated;
            cmcuscl.CreatedBy = CreatedBy;
            cmcuscl.DateEdited = DateEdited;
            cmcuscl.EditedBy = EditedBy;
            cmcuscl.RelatedTable = Model.Flags.SourceDestinationHelper.Get(RelatedTable);
            cmcuscl.RelatedTableID = RelatedTableID;
            cmcuscl.Item = Item;
            cmcuscl.AssignedTo = AssignedTo;
            cmcuscl.Status = Status;
            cmcuscl.Details = Details;
            cmcuscl.InsertedBy = InsertedBy;
            cmcuscl.InsertedDateTime = InsertedDateTime;
            cmcuscl.LastChangedBy = LastChangedBy;
            cmcuscl.LastChangedDateTime = LastChangedDateTime;

            return cmcuscl;
        }

        public override string ToString()
        {
            return "CMCUSCLJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only CustListID decides equality, so two instances with the same key but different
            // Details are equal; GetHashCode hashes the same key so equal instances hash alike.
            return obj != null
                && obj is CMCUSCLJsonModel
                && ((CMCUSCLJsonModel)obj).CustListID == CustListID;
        }

        public override int GetHashCode()
        {
            return CustListID.GetHashCode();
        }

        #endregion Member Functions

        #region Static Functions

        /// <summary>
        /// Returns an empty list for null input; each element, null ones included, becomes one
        /// entry in the same order.
        /// </summary>
        public static List<CMCUSCLJsonModel> ToJsonModel(List<Model.Common.CMCUSCL> models)
        {
            List<CMCUSCLJsonModel> jsonModels = new List<CMCUSCLJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.CMCUSCL model in models)
                {
                    jsonModels.Add(new CMCUSCLJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion Static Functions
    }
}
