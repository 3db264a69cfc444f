/*
 * Carries a collection history entry between the CMCOLHIS model and JSON. The public constructor
 * copies a loaded CMCOLHIS into the JSON properties, mapping HistoryID to SeqNum and the related
 * table to its enum. Json.NET builds incoming instances through the private constructor and fills
 * in the properties it receives. GenerateModel loads the stored entry by SeqNum, or starts a new
 * one, and writes back only the content and sending fields, leaving creation, edit and audit
 * values as stored. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMCOLHISJsonModel
    {
        /// <summary>
        /// Private, but the attribute lets Json.NET call it, after which it assigns only the
        /// properties in the JSON. These values therefore stand for any omitted field: empty
        /// strings, zero numbers, null dates and PDF, and Format false.
        /// </summary>
        [JsonConstructor]
        private CMCOLHISJsonModel()
        {
            SeqNum = 0;
            PDF = null;
            DateCreated = null;
            CreatedBy = "";
            CollectionID = 0;
            Type = "";
            Number = 0;
            Date = null;
            Description = "";
            Details = "";
            ColRemID = 0;
            DateEdited = null;
            EditedBy = "";
            DateSent = null;
            SentBy = "";
            TimeEdited = null;
            Format = false;
            RelatedTable = SourceDestinationTable.Unknown;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor, so a null cmcolhis yields a model of defaults with
        /// SeqNum 0.
        /// </summary>
        public CMCOLHISJsonModel(CMCOLHIS cmcolhis):this()
        {
            if (cmcolhis != null)
            {
                // HistoryID is exposed as SeqNum, while CollectionID is carried as its own
                // separate property.
                SeqNum = cmcolhis.HistoryID;
                PDF = cmcolhis.PDF;
                DateCreated = cmcolhis.DateCreated;
                CreatedBy = cmcolhis.CreatedBy;
                CollectionID = cmcolhis.CollectionID;
                Type = cmcolhis.Type;
                Number = cmcolhis.Number;
                Date = cmcolhis.Date;
                Description = cmcolhis.Description;
                Details = cmcolhis.Details;
                ColRemID = cmcolhis.ColRemID;
                DateEdited = cmcolhis.DateEdited;
                EditedBy = cmcolhis.EditedBy;
                DateSent = cmcolhis.DateSent;
                SentBy = cmcolhis.SentBy;
                TimeEdited = cmcolhis.TimeEdited;
                Format = cmcolhis.Format;
                RelatedTable = SourceDestinationHelper.Get(cmcolhis.RelatedTable);
                InsertedBy = cmcolhis.InsertedBy;
                InsertedDateTime = cmcolhis.InsertedDateTime;
                LastChangedBy = cmcolhis.LastChangedBy;
                LastChangedDateTime = cmcolhis.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string PDF
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateCreated
        {
            get;
            set;
        }

        [JsonProperty]
        public string CreatedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public int CollectionID
        {
            get;
            set;
        }

        [JsonProperty]
        public string Type
        {
            get;
            set;
        }

        [JsonProperty]
        public int Number
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date
        {
            get;
            set;
        }

        [JsonProperty]
        public string Description
        {
            get;
            set;
        }

        [JsonProperty]
        public string Details
        {
            get;
            set;
        }

        [JsonProperty]
        public int ColRemID
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateEdited
        {
            get;
            set;
        }

        [JsonProperty]
        public string EditedBy
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateSent
        {
            get;
            set;
        }

        [JsonProperty]
        public string SentBy
        {
            get;
            set;
        }

        /// <summary>
        /// The only time value here, handled by ZenlavoTimeConverter instead of the date converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Model.Types.Time TimeEdited
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Format
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the stored entry by SeqNum, or creates a new CMCOLHIS when none is found.
        /// DateCreated, CreatedBy, DateEdited, EditedBy and the Inserted and LastChanged fields are
        /// not assigned, so they keep what the loaded or new object holds. DateSent, SentBy and
        /// TimeEdited, by contrast, are taken from the client.
        /// </summary>
        public CMCOLHIS GenerateModel()
        {
            CMCOLHIS cmcolhis = CMCOLHIS.Get(SeqNum);

            if (cmcolhis == null)
            {
                cmcolhis = new CMCOLHIS();
            }

            // No need changed information in the Json Model from client.
            cmcolhis.HistoryID = SeqNum;

                cmcolhis.PDF = PDF;
                cmcolhis.CollectionID = CollectionID;
                cmcolhis.Type = Type;
                cmcolhis.Number = Number;
                cmcolhis.Date = Date;
                cmcolhis.Description = Description;
                cmcolhis.Details = Details;
                cmcolhis.ColRemID = ColRemID;
                cmcolhis.DateSent = DateSent;
                cmcolhis.SentBy = SentBy;
                cmcolhis.TimeEdited = TimeEdited;
                cmcolhis.Format = Format;
                // Same two-way SourceDestinationHelper.Get mapping as in the constructor, here
                // from enum back to the stored value.
                cmcolhis.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            

            // The entry is only filled in and returned; nothing here saves it.
            return cmcolhis;
        }

        public override string ToString()
        {
            return "CMCOLHISJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal on SeqNum alone, so two default-built models with SeqNum 0 compare equal.
            return obj != null && obj is CMCOLHISJsonModel && ((CMCOLHISJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and null entries become default models through the null
        /// check in the constructor.
        /// </summary>
        public static List<CMCOLHISJsonModel> ToJsonModel(List<CMCOLHIS> models)
        {
            var items = new List<CMCOLHISJsonModel>();

            if (models != null)
            {
                foreach (var model in models)
                {
                    items.Add(new CMCOLHISJsonModel(model));
                }
            }

            return items;
        }
    }
}
