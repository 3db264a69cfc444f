/*
 * Maps one XSYSSET database record to a flat JSON shape and back. The public constructor copies
 * every field from an XSYSSET into this object. Newtonsoft.Json fills instances through the
 * private constructor when reading JSON. GenerateModel then copies the fields back onto the object
 * that XSYSSET.Get returns for the same LocationID, or onto a new XSYSSET when Get returns null.
 * Equality and hashing use LocationID alone, and ToJsonModel applies the copying constructor to a
 * whole list.
 */
namespace Zenlavo.JsonModel.Common
{
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// With [JsonObject] and a [JsonProperty] on each property, every public property below is
    /// written and read under its own name. The property set must stay in step with the assignments
    /// in both the copying constructor and GenerateModel. A property added in only one of those
    /// places is dropped on that leg of the round trip.
    /// </summary>
    [JsonObject]
    public class XSYSSETJsonModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        [JsonConstructor]
        private XSYSSETJsonModel()
        {
                // Because of [JsonConstructor], Newtonsoft.Json calls this private constructor and
                // then sets only the properties present in the JSON. These values are therefore
                // what any absent property ends up as: 0 for numbers, false for flags, an empty
                // string for text and null for the two audit timestamps. The copying constructor
                // runs this first through this(), so a null source yields the same defaults.
                LocationID = 0;
                Convert = 0;
                Error = false;
                CapacityType = false;
                CalculateCapacity = false;
                // The seven CapacityAdjust values are doubles starting at 0. JSON that omits them
                // therefore carries 0, not a missing value, into GenerateModel.
                CapacityAdjust1 = 0;
                CapacityAdjust2 = 0;
                CapacityAdjust3 = 0;
                CapacityAdjust4 = 0;
                CapacityAdjust5 = 0;
                CapacityAdjust6 = 0;
                CapacityAdjust7 = 0;
                Track1Description = "";
                Track2Description = "";
                LocationName = "";
                JobsPerDay = false;
                UpdateBCOE = false;
                MessageJobsPerDay = false;
                MessageWorkOnDay = false;
                MessageOverbooked = false;
                MessageTimeConflict = false;
                MessageSalesperson = false;
                MessagePast = false;
                MessageLineStatus = false;
                Demo = false;
                DemoCount = false;
                DemoDate = 0;
                AllowJobCosted = false;
                EnglishDates = false;
                LinearMeters = false;
                GridLine1 = false;
                GridLine2 = false;
                GridLine3 = false;
                GridLine4 = false;
                GridLine5 = false;
                PasswordOnEntry = false;
                NonZENLAVOClient = false;
                FilterStoresDefault = false;
                FilterJobStatusDefault = false;
                UpdateBCOEHeader = false;
                DefaultBCOEEstDelDate = false;
                AutoTagLineItems = false;
                UpdateBCOENone = false;
                UpdateBCOEGenPO = false;
                UpdateBCOEOnOrder = false;
                UpdateBCOECut = false;
                UpdateBCOEReserved = false;
                UpdateBCOEDelivered = false;
                UpdateBCOEJobCosted = false;
                PhoneFormat = false;
                InsWOField = false;
                InsDate = false;
                UserChoice1Descrip = "";
                UserChoice2Descrip = "";
                PrimaryTimeSlot1 = false;
                PrimaryTimeSlot2 = false;
                UserChoice1Label0 = "";
                UserChoice1Label1 = "";
                UserChoice1Label2 = "";
                UserChoice2Label0 = "";
                UserChoice2Label1 = "";
                UserChoice2Label2 = "";
                CalculateCapDdctPerJob = false;
                Unused = "";
                CutProvRecs = false;
                SQLConvert = false;
                PhoneFormat2 = false;
                PromptRef = "";
                PromptJobNum = "";
                PromptTele1 = "";
                PromptTele2 = "";
                RateProvRecs = false;
                Switch1 = false;
                Switch2 = false;
                Switch3 = false;
                Switch4 = false;
                CrewNameFormat = false;
                MessageDepotCheck = false;
                LoadProvRecs = false;
                CombineProvRecs = false;
                ReasonForEdit = false;
                UpdateBCOEHeaderClear = false;
                MessageProvRecsNoCrew = false;
                EditRateProvRecs = false;
                InsertedBy = "";
                // The audit timestamps are nullable, so their default is null rather than
                // DateTime.MinValue, while the audit user names default to an empty string.
                InsertedDateTime = null;
                LastChangedBy = "";
                LastChangedDateTime = null;
        }

        /// <summary>
        /// Initializes a new instance of class with specified <see cref="XSYSSET"/> model.
        /// </summary>
        /// <param name="xsysset">The XSYSSET model.</param>
        public XSYSSETJsonModel(XSYSSET xsysset)
            : this()
        {
            // A null source is allowed: the body is skipped and the instance keeps the defaults
            // from the private constructor. ToJsonModel depends on this when a list holds null
            // entries.
            if (xsysset != null)
            {
                // Each value is assigned as is, with no check or conversion. A null string in the
                // source replaces the empty-string default, so string properties can still be null
                // after this constructor.
                LocationID = xsysset.LocationID;
                Convert = xsysset.Convert;
                Error = xsysset.Error;
                CapacityType = xsysset.CapacityType;
                CalculateCapacity = xsysset.CalculateCapacity;
                CapacityAdjust1 = xsysset.CapacityAdjust1;
                CapacityAdjust2 = xsysset.CapacityAdjust2;
                CapacityAdjust3 = xsysset.CapacityAdjust3;
                CapacityAdjust4 = xsysset.CapacityAdjust4;
                CapacityAdjust5 = xsysset.CapacityAdjust5;
                CapacityAdjust6 = xsysset.CapacityAdjust6;
                CapacityAdjust7 = xsysset.CapacityAdjust7;
                // The description, name and label strings are taken over by reference from the
                // source record, with no trimming or length limit applied here.
                Track1Description = xsysset.Track1Description;
                Track2Description = xsysset.Track2Description;
                LocationName = xsysset.LocationName;
                JobsPerDay = xsysset.JobsPerDay;
                UpdateBCOE = xsysset.UpdateBCOE;
                MessageJobsPerDay = xsysset.MessageJobsPerDay;
                MessageWorkOnDay = xsysset.MessageWorkOnDay;
                MessageOverbooked = xsysset.MessageOverbooked;
                MessageTimeConflict = xsysset.MessageTimeConflict;
                MessageSalesperson = xsysset.MessageSalesperson;
                MessagePast = xsysset.MessagePast;
                MessageLineStatus = xsysset.MessageLineStatus;
                Demo = xsysset.Demo;
                DemoCount = xsysset.DemoCount;
                DemoDate = xsysset.DemoDate;
                AllowJobCosted = xsysset.AllowJobCosted;
                EnglishDates = xsysset.EnglishDates;
                LinearMeters = xsysset.LinearMeters;
                GridLine1 = xsysset.GridLine1;
                GridLine2 = xsysset.GridLine2;
                GridLine3 = xsysset.GridLine3;
                GridLine4 = xsysset.GridLine4;
                GridLine5 = xsysset.GridLine5;
                PasswordOnEntry = xsysset.PasswordOnEntry;
                NonZENLAVOClient = xsysset.NonZENLAVOClient;
                FilterStoresDefault = xsysset.FilterStoresDefault;
                FilterJobStatusDefault = xsysset.FilterJobStatusDefault;
                UpdateBCOEHeader = xsysset.UpdateBCOEHeader;
                DefaultBCOEEstDelDate = xsysset.DefaultBCOEEstDelDate;
                AutoTagLineItems = xsysset.AutoTagLineItems;
                UpdateBCOENone = xsysset.UpdateBCOENone;
                UpdateBCOEGenPO = xsysset.UpdateBCOEGenPO;
                UpdateBCOEOnOrder = xsysset.UpdateBCOEOnOrder;
                UpdateBCOECut = xsysset.UpdateBCOECut;
                UpdateBCOEReserved = xsysset.UpdateBCOEReserved;
                UpdateBCOEDelivered = xsysset.UpdateBCOEDelivered;
                UpdateBCOEJobCosted = xsysset.UpdateBCOEJobCosted;
                PhoneFormat = xsysset.PhoneFormat;
                InsWOField = xsysset.InsWOField;
                InsDate = xsysset.InsDate;
                UserChoice1Descrip = xsysset.UserChoice1Descrip;
                UserChoice2Descrip = xsysset.UserChoice2Descrip;
                PrimaryTimeSlot1 = xsysset.PrimaryTimeSlot1;
                PrimaryTimeSlot2 = xsysset.PrimaryTimeSlot2;
                UserChoice1Label0 = xsysset.UserChoice1Label0;
                UserChoice1Label1 = xsysset.UserChoice1Label1;
                UserChoice1Label2 = xsysset.UserChoice1Label2;
                UserChoice2Label0 = xsysset.UserChoice2Label0;
                UserChoice2Label1 = xsysset.UserChoice2Label1;
                UserChoice2Label2 = xsysset.UserChoice2Label2;
                CalculateCapDdctPerJob = xsysset.CalculateCapDdctPerJob;
                Unused = xsysset.Unused;
                CutProvRecs = xsysset.CutProvRecs;
                SQLConvert = xsysset.SQLConvert;
                PhoneFormat2 = xsysset.PhoneFormat2;
                PromptRef = xsysset.PromptRef;
                PromptJobNum = xsysset.PromptJobNum;
                PromptTele1 = xsysset.PromptTele1;
                PromptTele2 = xsysset.PromptTele2;
                RateProvRecs = xsysset.RateProvRecs;
                Switch1 = xsysset.Switch1;
                Switch2 = xsysset.Switch2;
                Switch3 = xsysset.Switch3;
                Switch4 = xsysset.Switch4;
                CrewNameFormat = xsysset.CrewNameFormat;
                MessageDepotCheck = xsysset.MessageDepotCheck;
                LoadProvRecs = xsysset.LoadProvRecs;
                CombineProvRecs = xsysset.CombineProvRecs;
                ReasonForEdit = xsysset.ReasonForEdit;
                UpdateBCOEHeaderClear = xsysset.UpdateBCOEHeaderClear;
                MessageProvRecsNoCrew = xsysset.MessageProvRecsNoCrew;
                EditRateProvRecs = xsysset.EditRateProvRecs;
                // The audit fields are copied like any other setting, so the JSON carries the
                // record's creator, changer and times exactly as the source object holds them.
                InsertedBy = xsysset.InsertedBy;
                InsertedDateTime = xsysset.InsertedDateTime;
                LastChangedBy = xsysset.LastChangedBy;
                LastChangedDateTime = xsysset.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// LocationID is the only identity this class uses: Equals, GetHashCode and the XSYSSET.Get
        /// lookup in GenerateModel all key on it. With its default of 0, JSON that leaves it out
        /// makes GenerateModel pass 0 to XSYSSET.Get.
        /// </summary>
        [JsonProperty]
        public int LocationID { get; set; }
                
        /// <summary>
        /// Convert is a plain int copied both ways; no range is enforced anywhere in this class.
        /// </summary>
        [JsonProperty]
        public int Convert { get; set; }
                
        [JsonProperty]
        public bool Error { get; set; }
                
        [JsonProperty]
        public bool CapacityType { get; set; }
                
        [JsonProperty]
        public bool CalculateCapacity { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust1 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust2 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust3 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust4 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust5 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust6 { get; set; }
                
        [JsonProperty]
        public double CapacityAdjust7 { get; set; }
                
        [JsonProperty]
        public string Track1Description { get; set; }
                
        [JsonProperty]
        public string Track2Description { get; set; }
                
        [JsonProperty]
        public string LocationName { get; set; }
                
        [JsonProperty]
        public bool JobsPerDay { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOE { get; set; }
                
        [JsonProperty]
        public bool MessageJobsPerDay { get; set; }
                
        [JsonProperty]
        public bool MessageWorkOnDay { get; set; }
                
        [JsonProperty]
        public bool MessageOverbooked { get; set; }
                
        [JsonProperty]
        public bool MessageTimeConflict { get; set; }
                
        [JsonProperty]
        public bool MessageSalesperson { get; set; }
                
        [JsonProperty]
        public bool MessagePast { get; set; }
                
        [JsonProperty]
        public bool MessageLineStatus { get; set; }
                
        [JsonProperty]
        public bool Demo { get; set; }
                
        [JsonProperty]
        public bool DemoCount { get; set; }
                
        /// <summary>
        /// DemoDate is held as an int, not a DateTime, and is passed through unchanged in both
        /// directions.
        /// </summary>
        [JsonProperty]
        public int DemoDate { get; set; }
                
        [JsonProperty]
        public bool AllowJobCosted { get; set; }
                
        [JsonProperty]
        public bool EnglishDates { get; set; }
                
        [JsonProperty]
        public bool LinearMeters { get; set; }
                
        [JsonProperty]
        public bool GridLine1 { get; set; }
                
        [JsonProperty]
        public bool GridLine2 { get; set; }
                
        [JsonProperty]
        public bool GridLine3 { get; set; }
                
        [JsonProperty]
        public bool GridLine4 { get; set; }
                
        [JsonProperty]
        public bool GridLine5 { get; set; }
                
        [JsonProperty]
        public bool PasswordOnEntry { get; set; }
                
        [JsonProperty]
        public bool NonZENLAVOClient { get; set; }
                
        [JsonProperty]
        public bool FilterStoresDefault { get; set; }
                
        [JsonProperty]
        public bool FilterJobStatusDefault { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEHeader { get; set; }
                
        [JsonProperty]
        public bool DefaultBCOEEstDelDate { get; set; }
                
        [JsonProperty]
        public bool AutoTagLineItems { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOENone { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEGenPO { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEOnOrder { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOECut { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEReserved { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEDelivered { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEJobCosted { get; set; }
                
        [JsonProperty]
        public bool PhoneFormat { get; set; }
                
        [JsonProperty]
        public bool InsWOField { get; set; }
                
        [JsonProperty]
        public bool InsDate { get; set; }
                
        [JsonProperty]
        public string UserChoice1Descrip { get; set; }
                
        [JsonProperty]
        public string UserChoice2Descrip { get; set; }
                
        [JsonProperty]
        public bool PrimaryTimeSlot1 { get; set; }
                
        [JsonProperty]
        public bool PrimaryTimeSlot2 { get; set; }
                
        [JsonProperty]
        public string UserChoice1Label0 { get; set; }
                
        [JsonProperty]
        public string UserChoice1Label1 { get; set; }
                
        [JsonProperty]
        public string UserChoice1Label2 { get; set; }
                
        [JsonProperty]
        public string UserChoice2Label0 { get; set; }
                
        [JsonProperty]
        public string UserChoice2Label1 { get; set; }
                
        [JsonProperty]
        public string UserChoice2Label2 { get; set; }
                
        [JsonProperty]
        public bool CalculateCapDdctPerJob { get; set; }
                
        [JsonProperty]
        public string Unused { get; set; }
                
        [JsonProperty]
        public bool CutProvRecs { get; set; }
                
        [JsonProperty]
        public bool SQLConvert { get; set; }
                
        [JsonProperty]
        public bool PhoneFormat2 { get; set; }
                
        [JsonProperty]
        public string PromptRef { get; set; }
                
        [JsonProperty]
        public string PromptJobNum { get; set; }
                
        [JsonProperty]
        public string PromptTele1 { get; set; }
                
        [JsonProperty]
        public string PromptTele2 { get; set; }
                
        [JsonProperty]
        public bool RateProvRecs { get; set; }
                
        [JsonProperty]
        public bool Switch1 { get; set; }
                
        [JsonProperty]
        public bool Switch2 { get; set; }
                
        [JsonProperty]
        public bool Switch3 { get; set; }
                
        [JsonProperty]
        public bool Switch4 { get; set; }
                
        [JsonProperty]
        public bool CrewNameFormat { get; set; }
                
        [JsonProperty]
        public bool MessageDepotCheck { get; set; }
                
        [JsonProperty]
        public bool LoadProvRecs { get; set; }
                
        [JsonProperty]
        public bool CombineProvRecs { get; set; }
                
        [JsonProperty]
        public bool ReasonForEdit { get; set; }
                
        [JsonProperty]
        public bool UpdateBCOEHeaderClear { get; set; }
                
        [JsonProperty]
        public bool MessageProvRecsNoCrew { get; set; }
                
        [JsonProperty]
        public bool EditRateProvRecs { get; set; }
                
        [JsonProperty]
        public string InsertedBy { get; set; }
                
        /// <summary>
        /// Nullable, so a record without an insert time serializes as null instead of a made-up
        /// date.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
                
        [JsonProperty]
        public string LastChangedBy { get; set; }
                
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
                
        /// <summary>
        /// Generates the corresponding database model object.
        /// If the record exists in the database, the database record is updated and returned.
        /// </summary>
        /// <returns>The generated model.</returns>
        public XSYSSET GenerateModel()
        {
            // Starts from the object XSYSSET.Get returns for this LocationID, so the assignments
            // below change that object's values. Only when Get returns null is a fresh XSYSSET
            // built and filled instead. Nothing is saved by this method itself.
            XSYSSET model = XSYSSET.Get(this.LocationID);
            if (model == null)
            {
                model = new XSYSSET();
            }

            // Every field is overwritten, including those absent from the incoming JSON. For
            // example, JSON of {"LocationID":5,"Demo":true} reaches here with LocationName "" and
            // every other flag false. The object from Get(5) then ends up with an empty
            // LocationName and those flags cleared, not with its earlier values. Setting
            // LocationID again matters in the new-object branch, where nothing else gives the
            // object its key.
            model.LocationID = this.LocationID;
            model.Convert = this.Convert;
            model.Error = this.Error;
            model.CapacityType = this.CapacityType;
            model.CalculateCapacity = this.CalculateCapacity;
            model.CapacityAdjust1 = this.CapacityAdjust1;
            model.CapacityAdjust2 = this.CapacityAdjust2;
            model.CapacityAdjust3 = this.CapacityAdjust3;
            model.CapacityAdjust4 = this.CapacityAdjust4;
            model.CapacityAdjust5 = this.CapacityAdjust5;
            model.CapacityAdjust6 = this.CapacityAdjust6;
            model.CapacityAdjust7 = this.CapacityAdjust7;
            // Strings are assigned by reference from this instance, so a null that arrived through
            // JSON is written onto the model as null.
            model.Track1Description = this.Track1Description;
            model.Track2Description = this.Track2Description;
            model.LocationName = this.LocationName;
            model.JobsPerDay = this.JobsPerDay;
            model.UpdateBCOE = this.UpdateBCOE;
            model.MessageJobsPerDay = this.MessageJobsPerDay;
            model.MessageWorkOnDay = this.MessageWorkOnDay;
            model.MessageOverbooked = this.MessageOverbooked;
            model.MessageTimeConflict = this.MessageTimeConflict;
            model.MessageSalesperson = this.MessageSalesperson;
            model.MessagePast = this.MessagePast;
            model.MessageLineStatus = this.MessageLineStatus;
            model.Demo = this.Demo;
            model.DemoCount = this.DemoCount;
            model.DemoDate = this.DemoDate;
            model.AllowJobCosted = this.AllowJobCosted;
            model.EnglishDates = this.EnglishDates;
            model.LinearMeters = this.LinearMeters;
            model.GridLine1 = this.GridLine1;
            model.GridLine2 = this.GridLine2;
            model.GridLine3 = this.GridLine3;
            model.GridLine4 = this.GridLine4;
            model.GridLine5 = this.GridLine5;
            model.PasswordOnEntry = this.PasswordOnEntry;
            model.NonZENLAVOClient = this.NonZENLAVOClient;
            model.FilterStoresDefault = this.FilterStoresDefault;
            model.FilterJobStatusDefault = this.FilterJobStatusDefault;
            model.UpdateBCOEHeader = this.UpdateBCOEHeader;
            model.DefaultBCOEEstDelDate = this.DefaultBCOEEstDelDate;
            model.AutoTagLineItems = this.AutoTagLineItems;
            model.UpdateBCOENone = this.UpdateBCOENone;
            model.UpdateBCOEGenPO = this.UpdateBCOEGenPO;
            model.UpdateBCOEOnOrder = this.UpdateBCOEOnOrder;
            model.UpdateBCOECut = this.UpdateBCOECut;
            model.UpdateBCOEReserved = this.UpdateBCOEReserved;
            model.UpdateBCOEDelivered = this.UpdateBCOEDelivered;
            model.UpdateBCOEJobCosted = this.UpdateBCOEJobCosted;
            model.PhoneFormat = this.PhoneFormat;
            model.InsWOField = this.InsWOField;
            model.InsDate = this.InsDate;
            model.UserChoice1Descrip = this.UserChoice1Descrip;
            model.UserChoice2Descrip = this.UserChoice2Descrip;
            model.PrimaryTimeSlot1 = this.PrimaryTimeSlot1;
            model.PrimaryTimeSlot2 = this.PrimaryTimeSlot2;
            model.UserChoice1Label0 = this.UserChoice1Label0;
            model.UserChoice1Label1 = this.UserChoice1Label1;
            model.UserChoice1Label2 = this.UserChoice1Label2;
            model.UserChoice2Label0 = this.UserChoice2Label0;
            model.UserChoice2Label1 = this.UserChoice2Label1;
            model.UserChoice2Label2 = this.UserChoice2Label2;
            model.CalculateCapDdctPerJob = this.CalculateCapDdctPerJob;
            model.Unused = this.Unused;
            model.CutProvRecs = this.CutProvRecs;
            model.SQLConvert = this.SQLConvert;
            model.PhoneFormat2 = this.PhoneFormat2;
            model.PromptRef = this.PromptRef;
            model.PromptJobNum = this.PromptJobNum;
            model.PromptTele1 = this.PromptTele1;
            model.PromptTele2 = this.PromptTele2;
            model.RateProvRecs = this.RateProvRecs;
            model.Switch1 = this.Switch1;
            model.Switch2 = this.Switch2;
            model.Switch3 = this.Switch3;
            model.Switch4 = this.Switch4;
            model.CrewNameFormat = this.CrewNameFormat;
            model.MessageDepotCheck = this.MessageDepotCheck;
            model.LoadProvRecs = this.LoadProvRecs;
            model.CombineProvRecs = this.CombineProvRecs;
            model.ReasonForEdit = this.ReasonForEdit;
            model.UpdateBCOEHeaderClear = this.UpdateBCOEHeaderClear;
            model.MessageProvRecsNoCrew = this.MessageProvRecsNoCrew;
            model.EditRateProvRecs = this.EditRateProvRecs;
            // The audit fields are also taken from this object. Whatever InsertedBy, LastChangedBy
            // and timestamps the JSON carried, including null when they were omitted, replace the
            // ones on the fetched record.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            // The caller gets back either the fetched object, now changed, or the new one, and
            // cannot tell from the return value which branch was taken.
            return model;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns the fixed type name, not any field values, so printing an instance does not
            // reveal which location it holds.
            return "XSYSSETJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only LocationID is compared, so two instances for the same location are equal even
            // if every setting differs. The is check makes a null or a different type return false
            // rather than throw.
            return obj != null && obj is XSYSSETJsonModel && ((XSYSSETJsonModel)obj).LocationID == this.LocationID;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field Equals compares, so equal instances share a hash.
            // Changing LocationID on an instance already stored in a HashSet or used as a
            // dictionary key changes its hash, and the instance is no longer found there.
            return this.LocationID.GetHashCode();
        }

        /// <summary>
        /// Build a list of the Json Model of the XSYSSETList.
        /// </summary>       
        /// <param name="models">The database models.</param>
        public static List<XSYSSETJsonModel> ToJsonModel(List<XSYSSET> models)
        {
            // A new list is always returned, so callers never receive null; a null input gives an
            // empty list.
            var list = new List<XSYSSETJsonModel>();

            if (models != null)
            {
                foreach (var model in models)
                {
                    // Entries keep their input order and count. A null entry becomes a
                    // default-filled instance rather than being skipped, because the copying
                    // constructor accepts null.
                    list.Add(new XSYSSETJsonModel(model));
                }
            }

            // The returned list holds new instances; editing them does not touch the XSYSSET
            // objects passed in, except through reference-typed values they share.
            return list;
        }
    }
}
