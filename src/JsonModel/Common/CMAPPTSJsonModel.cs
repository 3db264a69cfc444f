/*
 * Converts appointment records of type CMAPPTS to and from a flat object that Newtonsoft.Json
 * serializes. The public constructor copies a record's fields in, renaming ApptID to SeqNum and
 * turning the record's viewing-rights and related-table values into enums. GenerateModel goes the
 * other way: it loads the record with that SeqNum, or creates one, and overwrites it from the
 * properties. Custom converters on the properties decide how Date, Time and enum values are
 * written in JSON. Equality and hashing rest on SeqNum alone, and ToJsonModel maps whole lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class CMAPPTSJsonModel {
        #region Constructor
        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing and then sets only the
        /// properties present in the JSON. Any missing property keeps the default given here: empty
        /// strings, null dates and times, false flags, Public rights and an Unknown related table.
        /// </summary>
        [JsonConstructor]
        private CMAPPTSJsonModel() {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            ViewingRights = ViewingRights.Public;
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Active = false;
            AssignedTo = "";
            Appt = "";
            Details = "";
            Location = "";
            ApptDate = null;
            StartTime = null;
            EndTime = null;
            Recurring = false;
            Completed = false;
            Reminder = false;
            ReminderDate = null;
            ReminderTime = null;
            OutlookID = "";
            ApptType = "";
            TimeCreated = null;
            TimeEdited = null;
            AssignedToStatus = false;
            Priority = false;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            OutlookIDSave = "";
            GoogleID = "";
        }

        /// <summary>
        /// Chains to the private constructor first, so a null record still yields a fully defaulted
        /// object with SeqNum 0 and empty strings rather than nulls.
        /// </summary>
        public CMAPPTSJsonModel(CMAPPTS cmappts) : this() {
            if (cmappts != null) {
                SeqNum = cmappts.ApptID;
                DateCreated = cmappts.DateCreated;
                CreatedBy = cmappts.CreatedBy;
                DateEdited = cmappts.DateEdited;
                EditedBy = cmappts.EditedBy;
                // Helpers turn the record's values into the enum types used on the JSON side;
                // GenerateModel calls the matching reverse helpers.
                ViewingRights = ViewingRightsHelper.GetViewingRights(cmappts.ViewingRights);
                RelatedTable = SourceDestinationHelper.Get(cmappts.RelatedTable);
                RelatedTableID = cmappts.RelatedTableID;
                // active needs the ! because in the database we have Status which is default is active
                // all the UI repsect this active field, thus the ! is needed.
                Active = !cmappts.Status;
                AssignedTo = cmappts.AssignedTo;
                Appt = cmappts.Appt;
                Details = cmappts.Details;
                Location = cmappts.Location;
                ApptDate = cmappts.ApptDate;
                StartTime = cmappts.StartTime;
                EndTime = cmappts.EndTime;
                Recurring = cmappts.Recurring;
                Completed = cmappts.Completed;
                Reminder = cmappts.Reminder;
                ReminderDate = cmappts.ReminderDate;
                ReminderTime = cmappts.ReminderTime;
                OutlookID = cmappts.OutlookID;
                ApptType = cmappts.ApptType;
                TimeCreated = cmappts.TimeCreated;
                TimeEdited = cmappts.TimeEdited;
                AssignedToStatus = cmappts.AssignedToStatus;
                Priority = cmappts.Priority;
                InsertedBy = cmappts.InsertedBy;
                InsertedDateTime = cmappts.InsertedDateTime;
                LastChangedBy = cmappts.LastChangedBy;
                LastChangedDateTime = cmappts.LastChangedDateTime;
                OutlookIDSave = cmappts.OutlookIDSave;
                GoogleID = cmappts.GoogleID;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// SeqNum carries the record's ApptID under a generic name and is the key used by
        /// GenerateModel, Equals and GetHashCode.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Date and Time properties are written and read through ZenlavoDateConverter or
        /// ZenlavoTimeConverter rather than Newtonsoft's default handling.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string EditedBy { get; set; }
        /// <summary>
        /// The enum converter receives ViewingRights.Public as a constructor argument, the same
        /// value the private constructor uses as the default.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public int RelatedTableID { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string AssignedTo { get; set; }
        [JsonProperty]
        public string Appt { get; set; }
        [JsonProperty]
        public string Details { get; set; }
        [JsonProperty]
        public string Location { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ApptDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StartTime { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EndTime { get; set; }
        [JsonProperty]
        public bool Recurring { get; set; }
        [JsonProperty]
        public bool Completed { get; set; }
        [JsonProperty]
        public bool Reminder { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime { get; set; }
        [JsonProperty]
        public string OutlookID { get; set; }
        [JsonProperty]
        public string ApptType { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get; set; }
        [JsonProperty]
        public bool AssignedToStatus { get; set; }
        [JsonProperty]
        public bool Priority { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The audit DateTime? properties carry no converter, so they use Newtonsoft's default date
        /// handling, unlike the Date and Time properties above.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        public string OutlookIDSave { get; set; }
        [JsonProperty]
        public string GoogleID { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Starting from the record that CMAPPTS.Get loads keeps any of its fields that are not
        /// assigned below. When no record is found, a new one is filled instead.
        /// </summary>
        public CMAPPTS GenerateModel() {
            CMAPPTS model = CMAPPTS.Get(SeqNum);
            if (model == null) {
                model = new CMAPPTS();
            }
            // DateCreated, CreatedBy, DateEdited and EditedBy are not written back, so a loaded
            // record keeps its own values for them and a new one keeps whatever CMAPPTS sets on
            // construction.
            model.ApptID = SeqNum;
            // Uses the reverse of the helper called in the public constructor to turn the enum
            // back into the record's form.
            model.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            model.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            model.RelatedTableID = RelatedTableID;
            // active needs the ! because in the database we have Status which is default is active
            // all the UI repsect this active field, thus the ! is needed.
            model.Status = !Active;
            model.AssignedTo = AssignedTo;
            model.Appt = Appt;
            model.Details = Details;
            model.Location = Location;
            model.ApptDate = ApptDate;
            model.StartTime = StartTime;
            model.EndTime = EndTime;
            model.Recurring = Recurring;
            model.Completed = Completed;
            model.Reminder = Reminder;
            model.ReminderDate = ReminderDate;
            model.ReminderTime = ReminderTime;
            model.OutlookID = OutlookID;
            model.ApptType = ApptType;
            model.TimeCreated = TimeCreated;
            model.TimeEdited = TimeEdited;
            model.AssignedToStatus = AssignedToStatus;
            model.Priority = Priority;
            model.OutlookIDSave = OutlookIDSave;
            model.GoogleID = GoogleID;

            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Returns a fixed type name and includes no field values.
        /// </summary>
        public override string ToString() {
            return "CMAPPTSJsonModel";
        }

        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields hold.
        /// Two unsaved models that both have SeqNum 0 therefore compare equal, and GetHashCode
        /// hashes the same key so sets and dictionaries stay consistent.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is CMAPPTSJsonModel && ((CMAPPTSJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list rather than null. A null entry becomes a defaulted
        /// object with SeqNum 0 instead of being skipped.
        /// </summary>
        public static List<CMAPPTSJsonModel> ToJsonModel(List<CMAPPTS> models) {
            List<CMAPPTSJsonModel> jsonModels = new List<CMAPPTSJsonModel>();
            if (models != null) {
                foreach (CMAPPTS model in models) {
                    jsonModels.Add(new CMAPPTSJsonModel(model));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
