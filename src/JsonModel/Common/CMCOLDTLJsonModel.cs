/*
 * Maps a collection detail row, CMCOLDTL, to and from a JSON-serializable shape by plain field
 * copying. The constructor fills the JSON fields from the record, and GenerateModel loads the
 * stored record by SeqNum and overwrites its columns from the JSON. Unlike the contact model, this
 * class runs no database lookups and adds no derived fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON form of one collection detail, with SeqNum holding ColDetailID.
    /// </summary>
    [JsonObject]
    public class CMCOLDTLJsonModel
    {
        /// <summary>
        /// Default Constructor - default the JSON model properties
        /// </summary>
        [JsonConstructor]
        private CMCOLDTLJsonModel()
        {
            // Newtonsoft calls this before it sets the properties present in the JSON, so absent
            // properties keep these defaults: zero ids, null dates, Included false and
            // RelatedTable Unknown.
            this.SeqNum = 0;
            this.CollectionID = 0;
            this.DateAdded = null;
            this.AddedBy = "";
            this.RelatedTable = SourceDestinationTable.Unknown;
            this.RelatedTableID = 0;
            this.Included = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor using the CMCOLDTL model to populate the JSON model 
        /// </summary>
        /// <param name="cmcoldtl">CMCOLDTL model</param>
        public CMCOLDTLJsonModel(CMCOLDTL cmcoldtl)
            : this()
        {
            // A null record leaves every default in place.
            if (cmcoldtl != null)
            {
                // ColDetailID becomes SeqNum, the key used by Equals, GetHashCode and
                // GenerateModel.
                this.SeqNum = cmcoldtl.ColDetailID;
                this.CollectionID = cmcoldtl.CollectionID;
                this.DateAdded = cmcoldtl.DateAdded;
                this.AddedBy = cmcoldtl.AddedBy;
                // RelatedTable is converted through SourceDestinationHelper, and GenerateModel
                // uses the same helper to convert it back.
                this.RelatedTable = SourceDestinationHelper.Get(cmcoldtl.RelatedTable);
                this.RelatedTableID = cmcoldtl.RelatedTableID;
                this.Included = cmcoldtl.Included;
                this.InsertedBy = cmcoldtl.InsertedBy;
                this.InsertedDateTime = cmcoldtl.InsertedDateTime;
                this.LastChangedBy = cmcoldtl.LastChangedBy;
                this.LastChangedDateTime = cmcoldtl.LastChangedDateTime;
            }
        }

        /// <summary>
        /// CMCOLDTL.ColDetailID
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// CMCOLDTL.CollectionID
        /// </summary>
        [JsonProperty]
        public int CollectionID { get; set; }

        /// <summary>
        /// CMCOLDTL.DateAdded
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateAdded { get; set; }

        /// <summary>
        /// CMCOLDTL.AddedBy
        /// </summary>
        [JsonProperty]
        public string AddedBy { get; set; }

        /// <summary>
        /// CMCOLDTL.RelatedTable
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }

        /// <summary>
        /// CMCOLDTL.RelatedTableID
        /// </summary>
        [JsonProperty]
        public int RelatedTableID { get; set; }

        /// <summary>
        /// CMCOLDTL.Included
        /// </summary>
        [JsonProperty]
        public bool Included { get; set; }

        /// <summary>
        /// CMCOLDTL.InsertedBy
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// CMCOLDTL.InsertedDateTime
        /// </summary>
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// CMCOLDTL.LastChangedBy
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// CMCOLDTL.LastChangedDateTime
        /// </summary>
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates an CMCOLDTL model
        /// </summary>
        public CMCOLDTL GenerateModel()
        {
            // The stored row is loaded first, so any CMCOLDTL member not set below keeps its
            // stored value. When Get returns null, a new empty model is filled instead.
            CMCOLDTL model = CMCOLDTL.Get(SeqNum);
            if (model == null)
            {
                model = new CMCOLDTL();
            }

            // DateAdded and AddedBy are copied from this JSON model along with the other columns.
            model.ColDetailID = SeqNum;
            model.CollectionID = CollectionID;
            model.DateAdded = DateAdded;
            model.AddedBy = AddedBy;
            // This converts the enum back into the stored RelatedTable value.
            model.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            model.RelatedTableID = RelatedTableID;
            model.Included = Included;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            // The model is returned without being saved here.
            return model;
        }

        public override string ToString()
        {
            return "CMCOLDTLJsonModel";
        }

        /// <summary>
        /// Equality depends only on SeqNum, so two unsaved details that both have SeqNum 0 compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is CMCOLDTLJsonModel)
            {
                CMCOLDTLJsonModel jsonModel = (CMCOLDTLJsonModel)obj;
                return jsonModel.SeqNum == this.SeqNum;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts CMCOLDTL model to CMCOLDTLJsonModel
        /// </summary>
        /// <param name="models">Model list</param>
        public static List<CMCOLDTLJsonModel> ToJsonModel(List<CMCOLDTL> models)
        {
            // A null input gives an empty list rather than null.
            List<CMCOLDTLJsonModel> jsonModels = new List<CMCOLDTLJsonModel>();
            if (models != null)
            {
                foreach (CMCOLDTL model in models)
                {
                    jsonModels.Add(new CMCOLDTLJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
