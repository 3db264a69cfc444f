/*
 * Moves one CMTSTHDR test header between the domain model and JSON, translating some values on the
 * way. The Status flag is shown inverted as Active, and viewing rights and the related table
 * become enums through their helpers. The public constructor copies the domain object for output,
 * the private constructor gives Json.NET its starting defaults, and GenerateModel writes the
 * values back onto the stored header for SeqNum or onto a new one. GenerateModel leaves the
 * created and edited fields as the target object already holds them. Equality and hashing use
 * SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMTSTHDRJsonModel
    {
        /// <summary>
        /// Json.NET starts from these values when deserializing. A payload that omits ViewingRights
        /// reads as Public, one that omits RelatedTable reads as Unknown, and a missing Active
        /// reads as false.
        /// </summary>
        [JsonConstructor]
        private CMTSTHDRJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            ViewingRights = ViewingRights.Public;
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;

            Active = false;
            Completed = false;

            TestType = "";
            TestNumber = 0;
            Details = "";
            StartDate = null;
            EndDate = null;
            TestedBy = "";
            Recurring = false;
            MTAir = false;
            MTHVAC = false;
            OutsideTemp = "";
            SlabTemp = "";
            SlabPH = "";

            AssignedTo = "";
            AssignedToStatus = false;
            DueDate = null;
            Priority = false;
            Reminder = false;
            ReminderDate = null;
            ReminderTime = null;

            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Because this() runs first, a null header produces a model holding only the defaults
        /// above.
        /// </summary>
        public CMTSTHDRJsonModel(CMTSTHDR cmtsthdr) : this()
        {
            if (cmtsthdr != null)
            {
                // The domain key TestID appears in JSON as SeqNum, and GenerateModel maps it back
                // the same way.
                SeqNum = cmtsthdr.TestID;
                DateCreated = cmtsthdr.DateCreated;
                CreatedBy = cmtsthdr.CreatedBy;
                DateEdited = cmtsthdr.DateEdited;
                EditedBy = cmtsthdr.EditedBy;
                // ViewingRightsHelper converts the stored value into the enum here, and
                // GenerateModel uses GetViewingRightsByte for the reverse step.
                ViewingRights = ViewingRightsHelper.GetViewingRights(cmtsthdr.ViewingRights);
                RelatedTable = SourceDestinationHelper.Get(cmtsthdr.RelatedTable);
                RelatedTableID = cmtsthdr.RelatedTableID;

                // Active is the negation of Status. A header whose Status is true is sent as
                // Active false, and GenerateModel negates again so Status comes back true.
                Active = !cmtsthdr.Status;
                Completed = cmtsthdr.Completed;

                TestType = cmtsthdr.TestType;
                TestNumber = cmtsthdr.TestNumber;
                Details = cmtsthdr.Details;
                StartDate = cmtsthdr.StartDate;
                EndDate = cmtsthdr.EndDate;
                TestedBy = cmtsthdr.TestedBy;
                Recurring = cmtsthdr.Recurring;
                MTAir = cmtsthdr.MTAir;
                MTHVAC = cmtsthdr.MTHVAC;
                OutsideTemp = cmtsthdr.OutsideTemp;
                SlabTemp = cmtsthdr.SlabTemp;
                SlabPH = cmtsthdr.SlabPH;

                AssignedTo = cmtsthdr.AssignedTo;
                AssignedToStatus = cmtsthdr.AssignedToStatus;
                DueDate = cmtsthdr.DueDate;
                Priority = cmtsthdr.Priority;
                Reminder = cmtsthdr.Reminder;
                ReminderDate = cmtsthdr.ReminderDate;
                ReminderTime = cmtsthdr.ReminderTime;

                InsertedBy = cmtsthdr.InsertedBy;
                InsertedDateTime = cmtsthdr.InsertedDateTime;
                LastChangedBy = cmtsthdr.LastChangedBy;
                LastChangedDateTime = cmtsthdr.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string EditedBy { get; set; }
        /// <summary>
        /// Json.NET hands the second argument of each of these JsonConverter attributes to the
        /// ZenlavoEnumConverter constructor: Public for this property and Unknown for RelatedTable.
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
        public bool Completed { get; set; }

        [JsonProperty]
        public string TestType { get; set; }
        [JsonProperty]
        public int TestNumber { get; set; }
        [JsonProperty]
        public string Details { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }
        [JsonProperty]
        public string TestedBy { get; set; }
        [JsonProperty]
        public bool Recurring { get; set; }
        [JsonProperty]
        public bool MTAir { get; set; }
        [JsonProperty]
        public bool MTHVAC { get; set; }
        [JsonProperty]
        public string OutsideTemp { get; set; }
        [JsonProperty]
        public string SlabTemp { get; set; }
        [JsonProperty]
        public string SlabPH { get; set; }

        [JsonProperty]
        public string AssignedTo { get; set; }
        [JsonProperty]
        public bool AssignedToStatus { get; set; }
        /// <summary>
        /// Like the other Date and Time properties, these three go through the Zenlavo converters
        /// and may be null, which is the default the private constructor sets.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }
        [JsonProperty]
        public bool Priority { get; set; }
        [JsonProperty]
        public bool Reminder { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public CMTSTHDR GenerateModel()
        {
            // A stored header found for SeqNum is updated in place; otherwise a new CMTSTHDR is
            // filled. Unlike the detail and tracking models, DateCreated, CreatedBy, DateEdited
            // and EditedBy are not assigned below, so a found header keeps its stored values for
            // them.
            CMTSTHDR model = CMTSTHDR.Get(SeqNum);
            if (model == null)
            {
                model = new CMTSTHDR();
            }
            model.TestID = SeqNum;
            model.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            model.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
            model.RelatedTableID = RelatedTableID;
            // Negating Active restores the stored sense of the flag; dropping the ! would flip
            // Status on every round trip.
            model.Status = !Active;
            model.Completed = Completed;
            model.TestType = TestType;
            model.TestNumber = TestNumber;
            model.Details = Details;
            model.StartDate = StartDate;
            model.EndDate = EndDate;
            model.TestedBy = TestedBy;
            model.Recurring = Recurring;
            model.MTAir = MTAir;
            model.MTHVAC = MTHVAC;
            model.OutsideTemp = OutsideTemp;
            model.SlabTemp = SlabTemp;
            model.SlabPH = SlabPH;
            model.AssignedTo = AssignedTo;
            model.AssignedToStatus = AssignedToStatus;
            model.DueDate = DueDate;
            model.Priority = Priority;
            model.Reminder = Reminder;
            model.ReminderDate = ReminderDate;
            model.ReminderTime = ReminderTime;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "CMTSTHDRJsonModel";
        }

        /// <summary>
        /// Only SeqNum decides equality, so two models for header 12 are equal even if one carries
        /// newer details. GetHashCode hashes the same key, so hashed collections agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is CMTSTHDRJsonModel) && (((CMTSTHDRJsonModel)obj).SeqNum == SeqNum));
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input yields an empty list; each element, null included, becomes one model, kept in
        /// the same order.
        /// </summary>
        public static List<CMTSTHDRJsonModel> ToJsonModel(List<CMTSTHDR> models)
        {
            List<CMTSTHDRJsonModel> result = new List<CMTSTHDRJsonModel>();
            if (models != null)
            {
                foreach (CMTSTHDR model in models)
                {
                    result.Add(new CMTSTHDRJsonModel(model));
                }
            }
            return result;
        }
    }
}
