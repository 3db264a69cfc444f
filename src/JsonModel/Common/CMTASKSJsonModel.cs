/*
 * Converts a task record (CMTASKS) to and from a JSON shape, following the same pattern of private
 * defaults constructor, copying constructor and GenerateModel. Several fields are translated
 * rather than copied: TaskID appears as SeqNum, ViewingRights and RelatedTable become enums via
 * helper classes, and Active is the negation of the record's Status. DateCreated, CreatedBy,
 * DateEdited and EditedBy only flow outward, because GenerateModel does not write them back.
 * Equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMTASKSJsonModel
    {
        /// <summary>
        /// Json.NET uses this constructor when deserializing, so fields missing from the JSON keep
        /// these defaults.
        /// </summary>
        [JsonConstructor]
        private CMTASKSJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            // These two enum defaults are the same values passed to ZenlavoEnumConverter in the
            // property attributes.
            ViewingRights = ViewingRights.Public;
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Active = false;
            Task = "";
            Details = "";
            StartDate = null;
            DueDate = null;
            AssignedTo = "";
            Recurring = false;
            Completed = false;
            Priority = false;
            Type = false;
            Reminder = false;
            ReminderDate = null;
            ReminderTime = null;
            OutlookID = "";
            TimeCreated = null;
            TimeEdited = null;
            AssignedToStatus = false;
            TaskType = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            OutlookIDSave = "";
            GoogleID = "";
        }

        /// <summary>
        /// Chaining to this() means a null task yields a defaults-only model with SeqNum 0.
        /// </summary>
        public CMTASKSJsonModel(CMTASKS cmtasks) : this()
        {
            if (cmtasks != null)
            {
                // The record's TaskID is exposed under the name SeqNum, and GenerateModel maps it
                // back.
                SeqNum = cmtasks.TaskID;
                DateCreated = cmtasks.DateCreated;
                CreatedBy = cmtasks.CreatedBy;
                DateEdited = cmtasks.DateEdited;
                EditedBy = cmtasks.EditedBy;
                // The helper turns the record's stored viewing-rights value into the enum.
                // GenerateModel reverses it with GetViewingRightsByte.
                ViewingRights = ViewingRightsHelper.GetViewingRights(cmtasks.ViewingRights);
                // SourceDestinationHelper.Get is called in both directions: here it produces the
                // enum, and in GenerateModel it converts the enum back.
                RelatedTable = SourceDestinationHelper.Get(cmtasks.RelatedTable);
                RelatedTableID = cmtasks.RelatedTableID;
                // Active is the inverse of Status. For example, a record with Status true is sent
                // as Active false, and GenerateModel restores Status from !Active.
                Active = !cmtasks.Status;
                Task = cmtasks.Task;
                Details = cmtasks.Details;
                StartDate = cmtasks.StartDate;
                DueDate = cmtasks.DueDate;
                AssignedTo = cmtasks.AssignedTo;
                Recurring = cmtasks.Recurring;
                Completed = cmtasks.Completed;
                Priority = cmtasks.Priority;
                Type = cmtasks.Type;
                Reminder = cmtasks.Reminder;
                ReminderDate = cmtasks.ReminderDate;
                ReminderTime = cmtasks.ReminderTime;
                OutlookID = cmtasks.OutlookID;
                TimeCreated = cmtasks.TimeCreated;
                TimeEdited = cmtasks.TimeEdited;
                AssignedToStatus = cmtasks.AssignedToStatus;
                TaskType = cmtasks.TaskType;
                InsertedBy = cmtasks.InsertedBy;
                InsertedDateTime = cmtasks.InsertedDateTime;
                LastChangedBy = cmtasks.LastChangedBy;
                LastChangedDateTime = cmtasks.LastChangedDateTime;
                OutlookIDSave = cmtasks.OutlookIDSave;
                GoogleID = cmtasks.GoogleID;
            }
            
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateCreated { get; set; }

        [JsonProperty]
        public string CreatedBy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateEdited { get; set; }

        [JsonProperty]
        public string EditedBy { get; set; }

        /// <summary>
        /// Json.NET passes the extra attribute argument, ViewingRights.Public, to the
        /// ZenlavoEnumConverter constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights { get; set; }

        /// <summary>
        /// RelatedTable gets SourceDestinationTable.Unknown as its converter argument, which
        /// matches its constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }

        [JsonProperty]
        public int RelatedTableID { get; set; }

        /// <summary>
        /// Not stored directly: this value is derived from the record's Status, inverted.
        /// </summary>
        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public string Task { get; set; }

        [JsonProperty]
        public string Details { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date StartDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DueDate { get; set; }

        [JsonProperty]
        public string AssignedTo { get; set; }

        [JsonProperty]
        public bool Recurring { get; set; }

        [JsonProperty]
        public bool Completed { get; set; }

        [JsonProperty]
        public bool Priority { get; set; }

        [JsonProperty]
        public bool Type { get; set; }

        [JsonProperty]
        public bool Reminder { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ReminderDate { get; set; }

        /// <summary>
        /// Zenlavo.Model.Types.Time values use ZenlavoTimeConverter, while dates use the date
        /// converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time ReminderTime { get; set; }

        [JsonProperty]
        public string OutlookID { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time TimeCreated { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time TimeEdited { get; set; }

        [JsonProperty]
        public bool AssignedToStatus { get; set; }

        [JsonProperty]
        public string TaskType { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// InsertedDateTime and LastChangedDateTime use Json.NET's default DateTime handling, not
        /// the Zenlavo converters.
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

        /// <summary>
        /// Loads the task for SeqNum, or starts a new one, and overwrites it from the JSON without
        /// saving. The four creation and edit fields are not assigned, so they keep the loaded
        /// record's values, or the new instance's values when nothing was found.
        /// </summary>
        public CMTASKS GenerateModel()
        {
            // If CMTASKS.Get finds nothing, a new, unsaved CMTASKS is filled in, and it still
            // receives SeqNum as its TaskID.
            var cmtsks = CMTASKS.Get(SeqNum) ?? new CMTASKS();

            cmtsks.TaskID = SeqNum;
            // Both enums are converted back into the record's own representation with the same
            // helpers the constructor used.
            cmtsks.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            cmtsks.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            cmtsks.RelatedTableID = RelatedTableID;
            // Inverting Active again restores the record's Status, keeping the round trip
            // symmetric.
            cmtsks.Status = !Active;
            cmtsks.Task = Task;
            cmtsks.Details = Details;
            cmtsks.StartDate = StartDate;
            cmtsks.DueDate = DueDate;
            cmtsks.AssignedTo = AssignedTo;
            cmtsks.Recurring = Recurring;
            cmtsks.Completed = Completed;
            cmtsks.Priority = Priority;
            cmtsks.Type = Type;
            cmtsks.Reminder = Reminder;
            cmtsks.ReminderDate = ReminderDate;
            cmtsks.ReminderTime = ReminderTime;
            cmtsks.OutlookID = OutlookID;
            cmtsks.TimeCreated = TimeCreated;
            cmtsks.TimeEdited = TimeEdited;
            cmtsks.AssignedToStatus = AssignedToStatus;
            cmtsks.TaskType = TaskType;
            cmtsks.OutlookIDSave = OutlookIDSave;
            cmtsks.GoogleID = GoogleID;

            // The audit fields come from the JSON, so the client's values replace the stored ones.
            cmtsks.InsertedBy = InsertedBy;
            cmtsks.InsertedDateTime = InsertedDateTime;
            cmtsks.LastChangedBy = LastChangedBy;
            cmtsks.LastChangedDateTime = LastChangedDateTime;

            return cmtsks;
        }

        /// <summary>
        /// Returns the fixed type name only.
        /// </summary>
        public override string ToString()
        {
            return "CMTASKSJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone; the other fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is CMTASKSJsonModel && ((CMTASKSJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum only. Changing SeqNum while the model is in a
        /// hash-based collection loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty result list, and a null entry gives a defaults-only model.
        /// </summary>
        public static List<CMTASKSJsonModel> ToJsonModel(List<CMTASKS> models)
        {
            var retval = new List<CMTASKSJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    retval.Add(new CMTASKSJsonModel(model));
                }
            }
            return retval;
        }
    }
}
