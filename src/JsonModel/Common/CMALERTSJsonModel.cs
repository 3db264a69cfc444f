/*
 * Carries one alert record between the CMALERTS model and JSON through Newtonsoft.Json. The public
 * constructor copies a loaded CMALERTS into the properties, and ToJsonModel does the same for a
 * whole list. GenerateModel goes the other way: it looks up the stored record by SeqNum and writes
 * the properties onto it, or onto a new CMALERTS. Two kinds of field change shape on the way.
 * Active is the negation of the model's Status, and ViewingRights and RelatedTable pass through
 * helper conversions in both directions.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMALERTSJsonModel
    {
        #region Constructor

        /// <summary>
        /// Newtonsoft.Json calls this private constructor when deserializing and then sets only the
        /// properties found in the JSON. Every value assigned here is therefore what a property
        /// holds when its key is absent from the payload. The public constructor chains here first,
        /// so a null source also ends up with these same defaults.
        /// </summary>
        [JsonConstructor]
        private CMALERTSJsonModel()
        {
            SeqNum = "";
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            ViewingRights = ViewingRights.Public;
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Active = false;
            UserName = "";
            AlertType = "";
            Details = "";
            ActionTaken = "";
            ReminderDate = null;
            OldValue = "";
            NewValue = "";
            SystemGenerated = false;
            Recurring = false;
            Completed = false;
            TimeCreated = null;
            TimeEdited = null;
            Reminder = false;
            ReminderTime = null;
            AssignedToStatus = false;
            DueDate = null;
            Priority = false;
            AlertType2 = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies a CMALERTS into the JSON shape. Given null, the object keeps the defaults from
        /// the private constructor instead of throwing.
        /// </summary>
        public CMALERTSJsonModel(CMALERTS cmalerts) : this()
        {
            if (cmalerts != null)
            {
                // The model's AlertID becomes SeqNum, the key that Equals, GetHashCode and the
                // lookup in GenerateModel all rely on.
                SeqNum = cmalerts.AlertID;
                DateCreated = cmalerts.DateCreated;
                CreatedBy = cmalerts.CreatedBy;
                DateEdited = cmalerts.DateEdited;
                EditedBy = cmalerts.EditedBy;
                // ViewingRights and RelatedTable are converted by helpers here and converted back
                // by the matching helper calls in GenerateModel, so any change to one direction
                // must be mirrored in the other.
                ViewingRights = ViewingRightsHelper.GetViewingRights(cmalerts.ViewingRights);
                RelatedTable = SourceDestinationHelper.Get(cmalerts.RelatedTable);
                RelatedTableID = cmalerts.RelatedTableID;
                // Active is stored inverted: a record with Status true arrives as Active false,
                // and GenerateModel flips it back.
                Active = !cmalerts.Status;
                UserName = cmalerts.UserName;
                AlertType = cmalerts.AlertType;
                Details = cmalerts.Details;
                ActionTaken = cmalerts.ActionTaken;
                ReminderDate = cmalerts.ReminderDate;
                OldValue = cmalerts.OldValue;
                NewValue = cmalerts.NewValue;
                SystemGenerated = cmalerts.SystemGenerated;
                Recurring = cmalerts.Recurring;
                Completed = cmalerts.Completed;
                TimeCreated = cmalerts.TimeCreated;
                TimeEdited = cmalerts.TimeEdited;
                Reminder = cmalerts.Reminder;
                ReminderTime = cmalerts.ReminderTime;
                AssignedToStatus = cmalerts.AssignedToStatus;
                DueDate = cmalerts.DueDate;
                Priority = cmalerts.Priority;
                AlertType2 = cmalerts.AlertType2;
                InsertedBy = cmalerts.InsertedBy;
                InsertedDateTime = cmalerts.InsertedDateTime;
                LastChangedBy = cmalerts.LastChangedBy;
                LastChangedDateTime = cmalerts.LastChangedDateTime;
            }
        }

        #endregion Constructor

        [JsonProperty]
        public string SeqNum
        { get; set; }

        /// <summary>
        /// ZenlavoDateConverter handles the Zenlavo Date type on this and the other Date
        /// properties, while the Time properties use ZenlavoTimeConverter. InsertedDateTime and
        /// LastChangedDateTime are plain DateTime? values and get Newtonsoft's default handling.
        /// </summary>
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date DateCreated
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

        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date DateEdited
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

        /// <summary>
        /// The second attribute argument is passed to the converter's constructor. It is the same
        /// ViewingRights.Public that the private constructor assigns as the default, just as
        /// RelatedTable's converter receives SourceDestinationTable.Unknown.
        /// </summary>
        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), ViewingRights.Public)]
        [JsonProperty]
        public ViewingRights ViewingRights
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        [JsonProperty]
        public SourceDestinationTable RelatedTable
        {
            get;
            set;
        }

        [JsonProperty]
        public int RelatedTableID
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Active
        {
            get; set;
        }

        [JsonProperty]
        public string UserName
        {
            get;
            set;
        }

        [JsonProperty]
        public string AlertType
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
        public string ActionTaken
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date ReminderDate
        {
            get;
            set;
        }

        [JsonProperty]
        public string OldValue
        {
            get;
            set;
        }

        [JsonProperty]
        public string NewValue
        {
            get;
            set;
        }

        [JsonProperty]
        public bool SystemGenerated
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Recurring
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Completed
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Time TimeCreated
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Time TimeEdited
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Reminder
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Time ReminderTime
        {
            get;
            set;
        }

        [JsonProperty]
        public bool AssignedToStatus
        {
            get;
            set;
        }

        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        [JsonProperty]
        public Zenlavo.Model.Types.Date DueDate
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Priority
        {
            get;
            set;
        }

        [JsonProperty]
        public string AlertType2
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

        #region ModelGenerator

        /// <summary>
        /// Builds the persistable model. CMALERTS.Get(SeqNum) fetches the stored record, and when
        /// that returns null a new CMALERTS is created, so the same call serves both existing and
        /// new alerts. Every property is then written onto the record except DateCreated,
        /// CreatedBy, DateEdited and EditedBy. Those four are not assigned here, so they keep
        /// whatever the fetched or new record already holds.
        /// </summary>
        public CMALERTS GenerateModel()
        {
            CMALERTS cmalerts = CMALERTS.Get(SeqNum);

            if (cmalerts == null)
            {
                cmalerts = new CMALERTS();
            }

            // AlertID is set from SeqNum so that a newly created CMALERTS carries the key the
            // failed lookup used.
            cmalerts.AlertID = SeqNum;
            cmalerts.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            cmalerts.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            cmalerts.RelatedTableID = RelatedTableID;
            // Inverse of the constructor's Active = !Status; the two negations must stay paired.
            cmalerts.Status = !Active;
            cmalerts.UserName = UserName;
            cmalerts.AlertType = AlertType;
            cmalerts.Details = Details;
            cmalerts.ActionTaken = ActionTaken;
            cmalerts.ReminderDate = ReminderDate;
            cmalerts.OldValue = OldValue;
            cmalerts.NewValue = NewValue;
            cmalerts.SystemGenerated = SystemGenerated;
            cmalerts.Recurring = Recurring;
            cmalerts.Completed = Completed;
            cmalerts.TimeCreated = TimeCreated;
            cmalerts.TimeEdited = TimeEdited;
            cmalerts.Reminder = Reminder;
            cmalerts.ReminderTime = ReminderTime;
            cmalerts.AssignedToStatus = AssignedToStatus;
            cmalerts.DueDate = DueDate;
            cmalerts.Priority = Priority;
            cmalerts.AlertType2 = AlertType2;
            cmalerts.InsertedBy = InsertedBy;
            cmalerts.InsertedDateTime = InsertedDateTime;
            cmalerts.LastChangedBy = LastChangedBy;
            cmalerts.LastChangedDateTime = LastChangedDateTime;

            return cmalerts;
        }

        #endregion ModelGenerator

        /// <summary>
        /// Returns the fixed type name, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "CMALERTSJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, compared by value with string ==, so two models for the
        /// same alert are equal even if every other property differs. GetHashCode uses the same
        /// key, which keeps the pair consistent in hash sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMALERTSJsonModel && ((CMALERTSJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #region Static functions

        /// <summary>
        /// Maps the models one by one in their original order. A null list yields an empty list,
        /// and a null element yields a model holding the constructor defaults.
        /// </summary>
        public static List<CMALERTSJsonModel> ToJsonModel(List<CMALERTS> models)
        {
            List<CMALERTSJsonModel> result = new List<CMALERTSJsonModel>();

            if (models != null)
            {
                foreach (CMALERTS model in models)
                {
                    result.Add(new CMALERTSJsonModel(model));
                }
            }
            return result;
        }

        #endregion Static functions
    }
}
