/*
 * Converts a system-settings record (CMSYSSET) to a shape Json.NET can serialize, and back again.
 * The public constructor first runs the private constructor to seed defaults, then copies each
 * property from the record. GenerateModel goes the other way: it loads the stored record for
 * SystemID, or starts a fresh one, and overwrites each property with the JSON values. Equality and
 * hashing depend on SystemID alone, and ToJsonModel applies the constructor to a whole list.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property below also carries JsonProperty, so each one is serialized under its own
    /// name.
    /// </summary>
    [JsonObject]
    public class CMSYSSETJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor when deserializing, so any property missing from the
        /// incoming JSON keeps the default set here. Strings start as empty rather than null, dates
        /// start null, numbers start at 0 and flags start false.
        /// </summary>
        [JsonConstructor]
        private CMSYSSETJsonModel()
        {
            SystemID = 0;
            // Date-typed properties start null, which leaves it to ZenlavoDateConverter to decide
            // how an unset date is written.
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            SQLConvert = 0;
            Date1Prompt = null;
            Date2Prompt = null;
            Date3Prompt = null;
            Date4Prompt = null;
            Date5Prompt = null;
            Date6Prompt = null;
            User1Prompt = "";
            User2Prompt = "";
            User3Prompt = "";
            User4Prompt = "";
            CustomerAffiliationPrompt = "";
            CustomerUser1Prompt = "";
            CustomerUser2Prompt = "";
            CheckListPrompt = "";
            CLItemPrompt = "";
            CLStatus0Prompt = "";
            CLStatus1Prompt = "";
            CLStatus2Prompt = "";
            CLStatus3Prompt = "";
            CLStatus4Prompt = "";
            CLStatus5Prompt = "";
            CheckListPromptUps = "";
            CLItemPromptUps = "";
            CLStatus0PromptUps = "";
            CLStatus1PromptUps = "";
            CLStatus2PromptUps = "";
            CLStatus3PromptUps = "";
            CLStatus4PromptUps = "";
            CLStatus5PromptUps = "";
            CheckListPromptPrj = "";
            CLItemPromptPrj = "";
            CLStatus0PromptPrj = "";
            CLStatus1PromptPrj = "";
            CLStatus2PromptPrj = "";
            CLStatus3PromptPrj = "";
            CLStatus4PromptPrj = "";
            CLStatus5PromptPrj = "";
            CheckListPromptCon = "";
            CLItemPromptCon = "";
            CLStatus0PromptCon = "";
            CLStatus1PromptCon = "";
            CLStatus2PromptCon = "";
            CLStatus3PromptCon = "";
            CLStatus4PromptCon = "";
            CLStatus5PromptCon = "";
            UpLostDays = 0;
            EditRemarkTypes = false;
            WebLeads = false;
            WebLeadsPhone = false;
            WFUpdateDate = null;
            WFUpdateTime = null;
            // The audit fields get the same defaults as the other fields: empty strings for the
            // user names and null for the two DateTime? stamps.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() runs the default assignments first, so a null record yields a model
        /// that holds only the defaults, with SystemID 0.
        /// </summary>
        public CMSYSSETJsonModel(CMSYSSET cmsysset) : this()
        {
            // Without this guard, a null record would throw on the first property read, and
            // ToJsonModel would fail for any list that contains a null entry.
            if (cmsysset != null)
            {
                // SystemID is the key that Equals, GetHashCode and GenerateModel's lookup all rely
                // on, so it must match the stored record.
                SystemID = cmsysset.SystemID;
                DateCreated = cmsysset.DateCreated;
                CreatedBy = cmsysset.CreatedBy;
                DateEdited = cmsysset.DateEdited;
                EditedBy = cmsysset.EditedBy;
                // Integer and boolean settings such as SQLConvert are copied unchanged, with no
                // range checks in either direction.
                SQLConvert = cmsysset.SQLConvert;
                Date1Prompt = cmsysset.Date1Prompt;
                Date2Prompt = cmsysset.Date2Prompt;
                Date3Prompt = cmsysset.Date3Prompt;
                Date4Prompt = cmsysset.Date4Prompt;
                Date5Prompt = cmsysset.Date5Prompt;
                Date6Prompt = cmsysset.Date6Prompt;
                User1Prompt = cmsysset.User1Prompt;
                User2Prompt = cmsysset.User2Prompt;
                User3Prompt = cmsysset.User3Prompt;
                User4Prompt = cmsysset.User4Prompt;
                CustomerAffiliationPrompt = cmsysset.CustomerAffiliationPrompt;
                CustomerUser1Prompt = cmsysset.CustomerUser1Prompt;
                CustomerUser2Prompt = cmsysset.CustomerUser2Prompt;
                CheckListPrompt = cmsysset.CheckListPrompt;
                CLItemPrompt = cmsysset.CLItemPrompt;
                CLStatus0Prompt = cmsysset.CLStatus0Prompt;
                CLStatus1Prompt = cmsysset.CLStatus1Prompt;
                CLStatus2Prompt = cmsysset.CLStatus2Prompt;
                CLStatus3Prompt = cmsysset.CLStatus3Prompt;
                CLStatus4Prompt = cmsysset.CLStatus4Prompt;
                CLStatus5Prompt = cmsysset.CLStatus5Prompt;
                CheckListPromptUps = cmsysset.CheckListPromptUps;
                CLItemPromptUps = cmsysset.CLItemPromptUps;
                CLStatus0PromptUps = cmsysset.CLStatus0PromptUps;
                CLStatus1PromptUps = cmsysset.CLStatus1PromptUps;
                CLStatus2PromptUps = cmsysset.CLStatus2PromptUps;
                CLStatus3PromptUps = cmsysset.CLStatus3PromptUps;
                CLStatus4PromptUps = cmsysset.CLStatus4PromptUps;
                CLStatus5PromptUps = cmsysset.CLStatus5PromptUps;
                CheckListPromptPrj = cmsysset.CheckListPromptPrj;
                CLItemPromptPrj = cmsysset.CLItemPromptPrj;
                CLStatus0PromptPrj = cmsysset.CLStatus0PromptPrj;
                CLStatus1PromptPrj = cmsysset.CLStatus1PromptPrj;
                CLStatus2PromptPrj = cmsysset.CLStatus2PromptPrj;
                CLStatus3PromptPrj = cmsysset.CLStatus3PromptPrj;
                CLStatus4PromptPrj = cmsysset.CLStatus4PromptPrj;
                CLStatus5PromptPrj = cmsysset.CLStatus5PromptPrj;
                CheckListPromptCon = cmsysset.CheckListPromptCon;
                CLItemPromptCon = cmsysset.CLItemPromptCon;
                CLStatus0PromptCon = cmsysset.CLStatus0PromptCon;
                CLStatus1PromptCon = cmsysset.CLStatus1PromptCon;
                CLStatus2PromptCon = cmsysset.CLStatus2PromptCon;
                CLStatus3PromptCon = cmsysset.CLStatus3PromptCon;
                CLStatus4PromptCon = cmsysset.CLStatus4PromptCon;
                CLStatus5PromptCon = cmsysset.CLStatus5PromptCon;
                // UpLostDays is copied as a plain integer, so zero or negative values pass through
                // as they are.
                UpLostDays = cmsysset.UpLostDays;
                EditRemarkTypes = cmsysset.EditRemarkTypes;
                WebLeads = cmsysset.WebLeads;
                WebLeadsPhone = cmsysset.WebLeadsPhone;
                WFUpdateDate = cmsysset.WFUpdateDate;
                WFUpdateTime = cmsysset.WFUpdateTime;
                // The audit fields are copied out here and written back by GenerateModel, so they
                // round-trip along with the settings.
                InsertedBy = cmsysset.InsertedBy;
                InsertedDateTime = cmsysset.InsertedDateTime;
                LastChangedBy = cmsysset.LastChangedBy;
                LastChangedDateTime = cmsysset.LastChangedDateTime;
            }
        }

        /// <summary>
        /// A 0 here, either from the default or from JSON that omits the field, makes GenerateModel
        /// look up record 0.
        /// </summary>
        [JsonProperty]
        public int SystemID { get; set; }

        /// <summary>
        /// Zenlavo.Model.Types.Date values go through ZenlavoDateConverter rather than Json.NET's
        /// default date handling, so their wire format is whatever that converter writes.
        /// </summary>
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

        [JsonProperty]
        public int SQLConvert { get; set; }

        /// <summary>
        /// The six DateNPrompt properties are typed as Date, not string, unlike the other Prompt
        /// properties, so they go through the date converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date1Prompt { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date2Prompt { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date3Prompt { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date4Prompt { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date5Prompt { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date6Prompt { get; set; }

        [JsonProperty]
        public string User1Prompt { get; set; }

        [JsonProperty]
        public string User2Prompt { get; set; }

        [JsonProperty]
        public string User3Prompt { get; set; }

        [JsonProperty]
        public string User4Prompt { get; set; }

        [JsonProperty]
        public string CustomerAffiliationPrompt { get; set; }

        [JsonProperty]
        public string CustomerUser1Prompt { get; set; }

        [JsonProperty]
        public string CustomerUser2Prompt { get; set; }

        /// <summary>
        /// The checklist prompts come in four groups with the same layout: unsuffixed, Ups, Prj and
        /// Con. Each group has a CheckList prompt, an item prompt and six status prompts numbered 0
        /// to 5.
        /// </summary>
        [JsonProperty]
        public string CheckListPrompt { get; set; }

        [JsonProperty]
        public string CLItemPrompt { get; set; }

        [JsonProperty]
        public string CLStatus0Prompt { get; set; }

        [JsonProperty]
        public string CLStatus1Prompt { get; set; }

        [JsonProperty]
        public string CLStatus2Prompt { get; set; }

        [JsonProperty]
        public string CLStatus3Prompt { get; set; }

        [JsonProperty]
        public string CLStatus4Prompt { get; set; }

        [JsonProperty]
        public string CLStatus5Prompt { get; set; }

        /// <summary>
        /// Ups group: the same eight slots as the unsuffixed group, mapped one-to-one by name in
        /// both directions.
        /// </summary>
        [JsonProperty]
        public string CheckListPromptUps { get; set; }

        [JsonProperty]
        public string CLItemPromptUps { get; set; }

        [JsonProperty]
        public string CLStatus0PromptUps { get; set; }

        [JsonProperty]
        public string CLStatus1PromptUps { get; set; }

        [JsonProperty]
        public string CLStatus2PromptUps { get; set; }

        [JsonProperty]
        public string CLStatus3PromptUps { get; set; }

        [JsonProperty]
        public string CLStatus4PromptUps { get; set; }

        [JsonProperty]
        public string CLStatus5PromptUps { get; set; }

        /// <summary>
        /// Prj group: the same eight slots, kept apart from the others by the suffix only.
        /// </summary>
        [JsonProperty]
        public string CheckListPromptPrj { get; set; }

        [JsonProperty]
        public string CLItemPromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus0PromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus1PromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus2PromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus3PromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus4PromptPrj { get; set; }

        [JsonProperty]
        public string CLStatus5PromptPrj { get; set; }

        /// <summary>
        /// Con group: the last set of eight checklist slots.
        /// </summary>
        [JsonProperty]
        public string CheckListPromptCon { get; set; }

        [JsonProperty]
        public string CLItemPromptCon { get; set; }

        [JsonProperty]
        public string CLStatus0PromptCon { get; set; }

        [JsonProperty]
        public string CLStatus1PromptCon { get; set; }

        [JsonProperty]
        public string CLStatus2PromptCon { get; set; }

        [JsonProperty]
        public string CLStatus3PromptCon { get; set; }

        [JsonProperty]
        public string CLStatus4PromptCon { get; set; }

        [JsonProperty]
        public string CLStatus5PromptCon { get; set; }

        [JsonProperty]
        public int UpLostDays { get; set; }

        [JsonProperty]
        public bool EditRemarkTypes { get; set; }

        [JsonProperty]
        public bool WebLeads { get; set; }

        [JsonProperty]
        public bool WebLeadsPhone { get; set; }

        /// <summary>
        /// WFUpdateTime is typed as Date, not Time, so it goes through the date converter like
        /// WFUpdateDate.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date WFUpdateDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date WFUpdateTime { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// This is a plain nullable DateTime, so Json.NET's default date handling applies here
        /// instead of ZenlavoDateConverter. The same holds for LastChangedDateTime.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Builds the model that the JSON describes but does not save it. For example, SystemID 5
        /// loads record 5 if CMSYSSET.Get finds it, and every property is then replaced with this
        /// object's values. A property the client left out therefore overwrites the stored value
        /// with its default, such as an empty string.
        /// </summary>
        public CMSYSSET GenerateModel()
        {
            // If no record exists for this SystemID, a new, unsaved CMSYSSET is filled in instead.
            var cmsysset = CMSYSSET.Get(SystemID) ?? new CMSYSSET();

            // SystemID is set even on a fresh instance, so a new record carries the key that came
            // in with the JSON.
            cmsysset.SystemID = SystemID;
            cmsysset.DateCreated = DateCreated;
            cmsysset.CreatedBy = CreatedBy;
            cmsysset.DateEdited = DateEdited;
            cmsysset.EditedBy = EditedBy;
            cmsysset.SQLConvert = SQLConvert;
            cmsysset.Date1Prompt = Date1Prompt;
            cmsysset.Date2Prompt = Date2Prompt;
            cmsysset.Date3Prompt = Date3Prompt;
            cmsysset.Date4Prompt = Date4Prompt;
            cmsysset.Date5Prompt = Date5Prompt;
            cmsysset.Date6Prompt = Date6Prompt;
            cmsysset.User1Prompt = User1Prompt;
            cmsysset.User2Prompt = User2Prompt;
            cmsysset.User3Prompt = User3Prompt;
            cmsysset.User4Prompt = User4Prompt;
            cmsysset.CustomerAffiliationPrompt = CustomerAffiliationPrompt;
            cmsysset.CustomerUser1Prompt = CustomerUser1Prompt;
            cmsysset.CustomerUser2Prompt = CustomerUser2Prompt;
            cmsysset.CheckListPrompt = CheckListPrompt;
            cmsysset.CLItemPrompt = CLItemPrompt;
            cmsysset.CLStatus0Prompt = CLStatus0Prompt;
            cmsysset.CLStatus1Prompt = CLStatus1Prompt;
            cmsysset.CLStatus2Prompt = CLStatus2Prompt;
            cmsysset.CLStatus3Prompt = CLStatus3Prompt;
            cmsysset.CLStatus4Prompt = CLStatus4Prompt;
            cmsysset.CLStatus5Prompt = CLStatus5Prompt;
            cmsysset.CheckListPromptUps = CheckListPromptUps;
            cmsysset.CLItemPromptUps = CLItemPromptUps;
            cmsysset.CLStatus0PromptUps = CLStatus0PromptUps;
            cmsysset.CLStatus1PromptUps = CLStatus1PromptUps;
            cmsysset.CLStatus2PromptUps = CLStatus2PromptUps;
            cmsysset.CLStatus3PromptUps = CLStatus3PromptUps;
            cmsysset.CLStatus4PromptUps = CLStatus4PromptUps;
            cmsysset.CLStatus5PromptUps = CLStatus5PromptUps;
            cmsysset.CheckListPromptPrj = CheckListPromptPrj;
            cmsysset.CLItemPromptPrj = CLItemPromptPrj;
            cmsysset.CLStatus0PromptPrj = CLStatus0PromptPrj;
            cmsysset.CLStatus1PromptPrj = CLStatus1PromptPrj;
            cmsysset.CLStatus2PromptPrj = CLStatus2PromptPrj;
            cmsysset.CLStatus3PromptPrj = CLStatus3PromptPrj;
            cmsysset.CLStatus4PromptPrj = CLStatus4PromptPrj;
            cmsysset.CLStatus5PromptPrj = CLStatus5PromptPrj;
            cmsysset.CheckListPromptCon = CheckListPromptCon;
            cmsysset.CLItemPromptCon = CLItemPromptCon;
            cmsysset.CLStatus0PromptCon = CLStatus0PromptCon;
            cmsysset.CLStatus1PromptCon = CLStatus1PromptCon;
            cmsysset.CLStatus2PromptCon = CLStatus2PromptCon;
            cmsysset.CLStatus3PromptCon = CLStatus3PromptCon;
            cmsysset.CLStatus4PromptCon = CLStatus4PromptCon;
            cmsysset.CLStatus5PromptCon = CLStatus5PromptCon;
            cmsysset.UpLostDays = UpLostDays;
            cmsysset.EditRemarkTypes = EditRemarkTypes;
            cmsysset.WebLeads = WebLeads;
            cmsysset.WebLeadsPhone = WebLeadsPhone;
            cmsysset.WFUpdateDate = WFUpdateDate;
            cmsysset.WFUpdateTime = WFUpdateTime;
            // The audit fields are taken from the JSON as well, so the returned record's inserted
            // and changed stamps are whatever the client sent.
            cmsysset.InsertedBy = InsertedBy;
            cmsysset.InsertedDateTime = InsertedDateTime;
            cmsysset.LastChangedBy = LastChangedBy;
            cmsysset.LastChangedDateTime = LastChangedDateTime;
            return cmsysset;
        }

        /// <summary>
        /// Returns the fixed type name only, with no property values.
        /// </summary>
        public override string ToString()
        {
            return "CMSYSSETJsonModel";
        }

        /// <summary>
        /// Two models with the same SystemID are equal even if every prompt differs. A null or
        /// foreign-typed obj fails the is test and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is CMSYSSETJsonModel && ((CMSYSSETJsonModel)obj).SystemID == this.SystemID);
        }

        /// <summary>
        /// Int32's hash is the value itself, so this matches Equals. Changing SystemID while the
        /// model sits in a hash-based collection makes it impossible to find again.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SystemID.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list, not null, when models is null, and keeps the input order. A null
        /// entry becomes a defaults-only model through the constructor's null guard.
        /// </summary>
        public static List<CMSYSSETJsonModel> ToJsonModel(List<CMSYSSET> models)
        {
            var retval = new List<CMSYSSETJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    retval.Add(new CMSYSSETJsonModel(model));
                }
            }
            return retval;
        }
    }
}
