/*
 * Converts CMLTTRS records to and from a shape that Newtonsoft.Json serializes. The public
 * constructor copies a record's fields in, moving LetterID into SeqNum and turning Status into its
 * negation, Active. GenerateModel goes the other way: it loads the stored record for SeqNum, or
 * starts a new one, and writes the JSON values over it. Deserialization goes through the private
 * constructor, so any property missing from the JSON keeps the default set there. SeqNum alone
 * decides Equals and GetHashCode, and ToJsonModel maps a whole list by calling the public
 * constructor on each item.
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
    /// <summary>
    /// Date and Time members go through custom converters, so their JSON form is whatever those
    /// converters read and write, while the nullable DateTime members use Newtonsoft.Json's own
    /// handling.
    /// </summary>
    [JsonObject]
    public class CMLTTRSJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json builds instances with this constructor and then sets only the properties
        /// found in the JSON. Every other property keeps the value assigned here. Strings start
        /// empty, except Content, which starts null. Active starts false, so a payload that leaves
        /// out Active ends up as Status true in GenerateModel.
        /// </summary>
        [JsonConstructor]
        private CMLTTRSJsonModel()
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
            Type = 0;
            Salutation = "";
            Regarding = "";
            LetterDate = null;
            SentBy = "";
            SentByTitle = "";
            CC = "";
            Recurring = false;
            Content = null;
            Completed = false;
            Closing = "";
            Title = "";
            HeaderNotes = "";
            Attention = "";
            PSNotes = "";
            ToCompany = "";
            ToContact = "";
            ToAddress1 = "";
            ToAddress2 = "";
            ToCity = "";
            ToState = "";
            ToZip = "";
            TimeCreated = null;
            TimeEdited = null;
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
        /// Chaining to the private constructor first means a null record produces an object that
        /// holds only the defaults, with no exception.
        /// </summary>
        public CMLTTRSJsonModel(CMLTTRS cmlttrs) : this()
        {
            if(cmlttrs != null)
            {
                    // SeqNum carries the record's LetterID. GenerateModel both writes it back to
                    // LetterID and uses it as the key for CMLTTRS.Get.
                    SeqNum= cmlttrs.LetterID;
                    DateCreated= cmlttrs.DateCreated;
                    CreatedBy= cmlttrs.CreatedBy;
                    DateEdited= cmlttrs.DateEdited;
                    EditedBy= cmlttrs.EditedBy;
                    // ViewingRights and RelatedTable are held on the record in a different form
                    // and are converted by helpers here. GenerateModel uses the matching helper
                    // calls for the way back, so the two directions must be changed together.
                    ViewingRights= ViewingRightsHelper.GetViewingRights(cmlttrs.ViewingRights);
                    RelatedTable= SourceDestinationHelper.Get(cmlttrs.RelatedTable);
                    RelatedTableID= cmlttrs.RelatedTableID;
                    // Active is the negation of Status: a record with Status true appears as
                    // Active false. GenerateModel applies the same negation, so a round trip
                    // leaves Status unchanged.
                    Active= !cmlttrs.Status;
                    Type= cmlttrs.Type;
                    Salutation= cmlttrs.Salutation;
                    Regarding= cmlttrs.Regarding;
                    LetterDate= cmlttrs.LetterDate;
                    SentBy= cmlttrs.SentBy;
                    SentByTitle= cmlttrs.SentByTitle;
                    CC= cmlttrs.CC;
                    Recurring= cmlttrs.Recurring;
                    Content= cmlttrs.Content;
                    Completed= cmlttrs.Completed;
                    Closing= cmlttrs.Closing;
                    Title= cmlttrs.Title;
                    HeaderNotes= cmlttrs.HeaderNotes;
                    Attention= cmlttrs.Attention;
                    PSNotes= cmlttrs.PSNotes;
                    ToCompany= cmlttrs.ToCompany;
                    ToContact= cmlttrs.ToContact;
                    ToAddress1= cmlttrs.ToAddress1;
                    ToAddress2= cmlttrs.ToAddress2;
                    ToCity= cmlttrs.ToCity;
                    ToState= cmlttrs.ToState;
                    ToZip= cmlttrs.ToZip;
                    TimeCreated= cmlttrs.TimeCreated;
                    TimeEdited= cmlttrs.TimeEdited;
                    AssignedTo= cmlttrs.AssignedTo;
                    AssignedToStatus= cmlttrs.AssignedToStatus;
                    DueDate= cmlttrs.DueDate;
                    Priority= cmlttrs.Priority;
                    Reminder= cmlttrs.Reminder;
                    ReminderDate= cmlttrs.ReminderDate;
                    ReminderTime= cmlttrs.ReminderTime;
                    InsertedBy= cmlttrs.InsertedBy;
                    InsertedDateTime= cmlttrs.InsertedDateTime;
                    LastChangedBy= cmlttrs.LastChangedBy;
                    LastChangedDateTime= cmlttrs.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public Int32 SeqNum { get; set; }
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
        /// The extra attribute argument is passed to the converter's constructor and equals the
        /// default that the private constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights { get; set; }
        /// <summary>
        /// Same pattern as ViewingRights: the converter receives Unknown, which is also the
        /// constructor default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public Int32 RelatedTableID { get; set; }
        /// <summary>
        /// Derived from the record's Status by negation; see the copying constructor.
        /// </summary>
        [JsonProperty]
        public Boolean Active { get; set; }
        [JsonProperty]
        public Int32 Type { get; set; }
        [JsonProperty]
        public string Salutation { get; set; }
        [JsonProperty]
        public string Regarding { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LetterDate { get; set; }
        [JsonProperty]
        public string SentBy { get; set; }
        [JsonProperty]
        public string SentByTitle { get; set; }
        [JsonProperty]
        public string CC { get; set; }
        [JsonProperty]
        public Boolean Recurring { get; set; }
        [JsonProperty]
        public string Content { get; set; }
        [JsonProperty]
        public Boolean Completed { get; set; }
        [JsonProperty]
        public string Closing { get; set; }
        [JsonProperty]
        public string Title { get; set; }
        [JsonProperty]
        public string HeaderNotes { get; set; }
        [JsonProperty]
        public string Attention { get; set; }
        [JsonProperty]
        public string PSNotes { get; set; }
        [JsonProperty]
        public string ToCompany { get; set; }
        [JsonProperty]
        public string ToContact { get; set; }
        [JsonProperty]
        public string ToAddress1 { get; set; }
        [JsonProperty]
        public string ToAddress2 { get; set; }
        [JsonProperty]
        public string ToCity { get; set; }
        [JsonProperty]
        public string ToState { get; set; }
        [JsonProperty]
        public string ToZip { get; set; }
        /// <summary>
        /// Time values use a separate converter from the Date values.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get; set; }
        [JsonProperty]
        public string AssignedTo { get; set; }
        [JsonProperty]
        public Boolean AssignedToStatus { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }
        [JsonProperty]
        public Boolean Priority { get; set; }
        [JsonProperty]
        public Boolean Reminder { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// There is no converter attribute here, so Newtonsoft.Json's default date handling
        /// applies, not the Zenlavo converters used by the Date and Time members.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from the record that CMLTTRS.Get returns for SeqNum, or from a new CMLTTRS when
        /// Get returns null, and then overwrites the mapped fields. DateCreated, CreatedBy,
        /// DateEdited and EditedBy are not assigned here. They keep the fetched record's values, or
        /// the new instance's defaults, whatever the JSON held for them.
        /// </summary>
        public CMLTTRS GenerateModel()
        {
            CMLTTRS cmlttrs = CMLTTRS.Get(SeqNum);
            if (cmlttrs == null) { cmlttrs = new CMLTTRS(); }

            cmlttrs.LetterID= SeqNum;
            // Converts the enum back with the helper that pairs with GetViewingRights in the
            // constructor.
            cmlttrs.ViewingRights= ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            cmlttrs.RelatedTable= SourceDestinationHelper.Get(RelatedTable);
            cmlttrs.RelatedTableID= RelatedTableID;
            // This reverses the constructor's mapping: Active true gives Status false, and Active
            // false, including the deserialization default, gives Status true.
            cmlttrs.Status= !Active;
            cmlttrs.Type= Type;
            cmlttrs.Salutation= Salutation;
            cmlttrs.Regarding= Regarding;
            cmlttrs.LetterDate= LetterDate;
            cmlttrs.SentBy= SentBy;
            cmlttrs.SentByTitle= SentByTitle;
            cmlttrs.CC= CC;
            cmlttrs.Recurring= Recurring;
            cmlttrs.Content= Content;
            cmlttrs.Completed= Completed;
            cmlttrs.Closing= Closing;
            cmlttrs.Title= Title;
            cmlttrs.HeaderNotes= HeaderNotes;
            cmlttrs.Attention= Attention;
            cmlttrs.PSNotes= PSNotes;
            cmlttrs.ToCompany= ToCompany;
            cmlttrs.ToContact= ToContact;
            cmlttrs.ToAddress1= ToAddress1;
            cmlttrs.ToAddress2= ToAddress2;
            cmlttrs.ToCity= ToCity;
            cmlttrs.ToState= ToState;
            cmlttrs.ToZip= ToZip;
            cmlttrs.TimeCreated= TimeCreated;
            cmlttrs.TimeEdited= TimeEdited;
            cmlttrs.AssignedTo= AssignedTo;
            cmlttrs.AssignedToStatus= AssignedToStatus;
            cmlttrs.DueDate= DueDate;
            cmlttrs.Priority= Priority;
            cmlttrs.Reminder= Reminder;
            cmlttrs.ReminderDate= ReminderDate;
            cmlttrs.ReminderTime= ReminderTime;
            cmlttrs.InsertedBy= InsertedBy;
            cmlttrs.InsertedDateTime= InsertedDateTime;
            cmlttrs.LastChangedBy= LastChangedBy;
            cmlttrs.LastChangedDateTime= LastChangedDateTime;
            
            return cmlttrs;
        }

        /// <summary>
        /// Returns a fixed type name and no field values.
        /// </summary>
        public override string ToString()
        {
            return "CMLTTRSJsonModel";
        }

        /// <summary>
        /// Two models are equal whenever their SeqNum values match, even if every other property
        /// differs. The is check also rejects null and objects of other types.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMLTTRSJsonModel && ((CMLTTRSJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone so that it agrees with Equals. If SeqNum changes while a model sits
        /// in a hash-based collection, the collection can no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list. A null element yields a model holding only the
        /// constructor defaults. Output order follows input order.
        /// </summary>
        public static List<CMLTTRSJsonModel> ToJsonModel(List<CMLTTRS> models)
        {
            List<CMLTTRSJsonModel> jsonModels = new List<CMLTTRSJsonModel>();

            if (models != null)
            {
                foreach (CMLTTRS item in models)
                {
                    jsonModels.Add(new CMLTTRSJsonModel(item));
                }
            }

            return jsonModels;
        }
    }
}
