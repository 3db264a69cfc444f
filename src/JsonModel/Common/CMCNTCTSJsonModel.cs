/*
 * Converts contact records between the database model CMCNTCTS and a JSON-serializable shape, and
 * adds two kinds of summary data that the record itself does not hold: a readable description of
 * the record the contact is attached to, and counts of linked attachments, remarks and mail. The
 * public constructor copies fields across and can run the lookups for a single contact.
 * ToJsonModel converts a whole list and then runs each lookup once over all of it. GenerateModel
 * goes the other way: it loads the stored record by SeqNum and overwrites its columns from the
 * JSON values. SeqNum, which carries ContactID, is the key that equality, hashing, the lookups and
 * GenerateModel all rely on.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON form of one contact; it implements ICommunicationsCounts through the Has* counters,
    /// which only CommunicationsLookup changes after construction and which GenerateModel never
    /// writes back to the record.
    /// </summary>
    [JsonObject]
    public class CMCNTCTSJsonModel : ICommunicationsCounts
    {
        /// <summary>
        /// Default Constructor - default the JSON model properties
        /// </summary>
        [JsonConstructor]
        private CMCNTCTSJsonModel()
        {
            // Newtonsoft runs this constructor before it sets the properties found in the JSON, so
            // any property missing from the payload keeps these defaults: empty strings, null
            // dates, Active true and every Notify flag false.
            this.SeqNum = 0;
            this.DateCreated = null;
            this.CreatedBy = "";
            this.DateEdited = null;
            this.EditedBy = "";
            this.ViewingRights = ViewingRights.Private;
            this.RelatedTable = ContactRelatedTable.Unknown;
            this.RelatedTableID = 0;
            this.RelatedTableDescription = "";
            this.Active = true;
            this.FirstName = "";
            this.LastName = "";
            this.JobTitle = "";
            this.CompanyName = "";
            this.AddressType = "";
            this.Address1 = "";
            this.Address2 = "";
            this.City = "";
            this.State = "";
            this.Zip = "";
            this.OtherAddressType = "";
            this.OtherAddress1 = "";
            this.OtherAddress2 = "";
            this.OtherCity = "";
            this.OtherState = "";
            this.OtherZip = "";
            this.HomePhone = "";
            this.WorkPhone = "";
            this.WorkExt = "";
            this.CellPhone = "";
            this.OtherPhone = "";
            this.OtherDescription = "";
            this.Email = "";
            this.ContactMethod = "";
            this.Nickname = "";
            this.SpouseName = "";
            this.ChildrenNames = "";
            this.Comments = "";
            this.WebSite = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.AdditionalShipTo = false;
            this.NotifyMarketing = false;
            this.NotifyStatement = false;
            this.NotifyMaterials = false;
            this.NotifyInvoice = false;
            this.NotifyAcknowledgement = false;
            this.NotifyQuote = false;
            this.NotifyBidPro = false;
            this.NotifyWorkOrder = false;
            this.NotifySchedule = false;
            this.NotifyPO = false;
            // HasRemarks, HasAttachments and HasInterofficeMail start at 0 because
            // CommunicationsLookup adds one per matching row, so a contact with two pictures ends
            // with HasAttachments 2. HasNotes, HasContacts, HasPDFHistory and HasOrderTracking
            // start at -1, and no code here changes them.
            this.HasNotes = -1;
            this.HasRemarks = 0;
            this.HasAttachments = 0;
            this.HasContacts = -1;
            this.HasPDFHistory = -1;
            this.HasOrderTracking = -1;
            this.HasInterofficeMail = 0; 
        }

        /// <summary>
        /// Constructor using the CMCNTCTS model to populate the JSON model
        /// </summary>
        /// <param name="cmcntcts"></param>
        /// <param name="doRelatedLookup"></param>
        /// <param name="doCommunicationsLookup"></param>
        public CMCNTCTSJsonModel(CMCNTCTS cmcntcts, bool doRelatedLookup, bool doCommunicationsLookup)
            : this()
        {
            // A null record leaves every default from the private constructor in place and skips
            // both lookups.
            if (cmcntcts != null)
            {
                // ContactID becomes SeqNum, the key used by Equals, GetHashCode, both lookups and
                // GenerateModel.
                this.SeqNum = cmcntcts.ContactID;
                this.DateCreated = cmcntcts.DateCreated;
                this.CreatedBy = cmcntcts.CreatedBy;
                this.DateEdited = cmcntcts.DateEdited;
                this.EditedBy = cmcntcts.EditedBy;
                // Both enum fields go through helpers, and GenerateModel calls the matching
                // helpers to turn them back into stored values.
                this.ViewingRights = ViewingRightsHelper.GetViewingRights(cmcntcts.ViewingRights);
                this.RelatedTable = ContactRelatedTableHelper.Get(cmcntcts.RelatedTable);
                this.RelatedTableID = cmcntcts.RelatedTableID;
                // Left blank here and filled only by RelatedTableLookup, so it stays empty when
                // doRelatedLookup is false.
                this.RelatedTableDescription = "";
                // Active is the inverse of the stored Status: Status true gives Active false, and
                // GenerateModel inverts it again on the way back.
                this.Active = !cmcntcts.Status;
                this.FirstName = cmcntcts.FirstName;
                this.LastName = cmcntcts.LastName;
                this.JobTitle = cmcntcts.JobTitle;
                this.CompanyName = cmcntcts.CompanyName;
                this.AddressType = cmcntcts.AddressType;
                this.Address1 = cmcntcts.Address1;
                this.Address2 = cmcntcts.Address2;
                this.City = cmcntcts.City;
                this.State = cmcntcts.State;
                this.Zip = cmcntcts.Zip;
                this.OtherAddressType = cmcntcts.OtherAddressType;
                this.OtherAddress1 = cmcntcts.OtherAddress1;
                this.OtherAddress2 = cmcntcts.OtherAddress2;
                this.OtherCity = cmcntcts.OtherCity;
                this.OtherState = cmcntcts.OtherState;
                this.OtherZip = cmcntcts.OtherZip;
                // The four phone numbers pass through JsonHelper.TelephoneToJson, unlike the other
                // strings, which are copied as they are. GenerateModel applies TelephoneFromJson
                // to the same four fields.
                this.HomePhone = JsonHelper.TelephoneToJson(cmcntcts.HomePhone);
                this.WorkPhone = JsonHelper.TelephoneToJson(cmcntcts.WorkPhone);
                this.WorkExt = cmcntcts.WorkExt;
                this.CellPhone = JsonHelper.TelephoneToJson(cmcntcts.CellPhone);
                this.OtherPhone = JsonHelper.TelephoneToJson(cmcntcts.OtherPhone);
                this.OtherDescription = cmcntcts.OtherDescription;
                this.Email = cmcntcts.Email;
                this.ContactMethod = cmcntcts.ContactMethod;
                this.Nickname = cmcntcts.Nickname;
                this.SpouseName = cmcntcts.SpouseName;
                this.ChildrenNames = cmcntcts.ChildrenNames;
                this.Comments = cmcntcts.Comments;
                this.WebSite = cmcntcts.WebSite;
                this.InsertedBy = cmcntcts.InsertedBy;
                this.InsertedDateTime = cmcntcts.InsertedDateTime;
                this.LastChangedBy = cmcntcts.LastChangedBy;
                this.LastChangedDateTime = cmcntcts.LastChangedDateTime;
                this.AdditionalShipTo = cmcntcts.AdditionalShipTo;
                this.NotifyMarketing = cmcntcts.NotifyMarketing;
                this.NotifyStatement = cmcntcts.NotifyStatement;
                this.NotifyMaterials = cmcntcts.NotifyMaterials;
                this.NotifyInvoice = cmcntcts.NotifyInvoice;
                this.NotifyAcknowledgement = cmcntcts.NotifyAcknowledgement;
                this.NotifyQuote = cmcntcts.NotifyQuote;
                this.NotifyBidPro = cmcntcts.NotifyBidPro;
                this.NotifyWorkOrder = cmcntcts.NotifyWorkOrder;
                this.NotifySchedule = cmcntcts.NotifySchedule;
                this.NotifyPO = cmcntcts.NotifyPO;
                // Each lookup here runs one query for a one-item list. To convert many contacts,
                // ToJsonModel is the path that runs one query per lookup for the whole batch.
                if (doRelatedLookup)
                {
                    RelatedTableLookup(new List<CMCNTCTSJsonModel> { this });
                }
                if (doCommunicationsLookup)
                {
                    // CommunicationsLookup increments the counters, so running it a second time on
                    // the same instance would double them.
                    CommunicationsLookup(new List<CMCNTCTSJsonModel> { this });
                }
            }
        }

        /// <summary>
        /// CMCNTCTS.ContactID
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// CMCNTCTS.DateCreated
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }

        /// <summary>
        /// CMCNTCTS.CreatedBy
        /// </summary>
        [JsonProperty]
        public string CreatedBy { get; set; }

        /// <summary>
        /// CMCNTCTS.DateEdited
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }

        /// <summary>
        /// CMCNTCTS.EditedBy
        /// </summary>
        [JsonProperty]
        public string EditedBy { get; set; }

        /// <summary>
        /// CMCNTCTS.ViewingRights
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights { get; set; }

        /// <summary>
        /// CMCNTCTS.RelatedTable
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ContactRelatedTable.Unknown)]
        public ContactRelatedTable RelatedTable { get; set; }

        /// <summary>
        /// CMCNTCTS.RelatedTableID
        /// </summary>
        [JsonProperty]
        public int RelatedTableID { get; set; }

        /// <summary>
        /// Description of the related table record
        /// </summary>
        [JsonProperty]
        public string RelatedTableDescription { get; set; }

        /// <summary>
        /// CMCNTCTS.Status
        /// </summary>
        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// CMCNTCTS.FirstName
        /// </summary>
        [JsonProperty]
        public string FirstName { get; set; }

        /// <summary>
        /// CMCNTCTS.LastName
        /// </summary>
        [JsonProperty]
        public string LastName { get; set; }

        /// <summary>
        /// CMCNTCTS.JobTitle
        /// </summary>
        [JsonProperty]
        public string JobTitle { get; set; }

        /// <summary>
        /// CMCNTCTS.CompanyName 
        /// </summary>
        [JsonProperty]
        public string CompanyName { get; set; }

        /// <summary>
        /// CMCNTCTS.AddressType
        /// </summary>
        [JsonProperty]
        public string AddressType { get; set; }

        /// <summary>
        /// CMCNTCTS.Address1
        /// </summary>
        [JsonProperty]
        public string Address1 { get; set; }

        /// <summary>
        /// CMCNTCTS.Address2
        /// </summary>
        [JsonProperty]
        public string Address2 { get; set; }

        /// <summary>
        /// CMCNTCTS.City
        /// </summary>
        [JsonProperty]
        public string City { get; set; }

        /// <summary>
        /// CMCNTCTS.State
        /// </summary>
        [JsonProperty]
        public string State { get; set; }

        /// <summary>
        /// CMCNTCTS.Zip
        /// </summary>
        [JsonProperty]
        public string Zip { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherAddressType
        /// </summary>
        [JsonProperty]
        public string OtherAddressType { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherAddress1
        /// </summary>
        [JsonProperty]
        public string OtherAddress1 { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherAddress2
        /// </summary>
        [JsonProperty]
        public string OtherAddress2 { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherCity
        /// </summary>
        [JsonProperty]
        public string OtherCity { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherState
        /// </summary>
        [JsonProperty]
        public string OtherState { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherZip
        /// </summary>
        [JsonProperty]
        public string OtherZip { get; set; }

        /// <summary>
        /// CMCNTCTS.HomePhone
        /// </summary>
        [JsonProperty]
        public string HomePhone { get; set; }

        /// <summary>
        /// CMCNTCTS.WorkPhone
        /// </summary>
        [JsonProperty]
        public string WorkPhone { get; set; }

        /// <summary>
        /// CMCNTCTS.WorkExt
        /// </summary>
        [JsonProperty]
        public string WorkExt { get; set; }

        /// <summary>
        /// CMCNTCTS.CellPhone
        /// </summary>
        [JsonProperty]
        public string CellPhone { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherPhone
        /// </summary>
        [JsonProperty]
        public string OtherPhone { get; set; }

        /// <summary>
        /// CMCNTCTS.OtherDescription
        /// </summary>
        [JsonProperty]
        public string OtherDescription { get; set; }

        /// <summary>
        /// CMCNTCTS.Email
        /// </summary>
        [JsonProperty]
        public string Email { get; set; }

        /// <summary>
        /// CMCNTCTS.ContactMethod
        /// </summary>
        [JsonProperty]
        public string ContactMethod { get; set; }

        /// <summary>
        /// CMCNTCTS.Nickname
        /// </summary>
        [JsonProperty]
        public string Nickname { get; set; }

        /// <summary>
        /// CMCNTCTS.SpouseName
        /// </summary>
        [JsonProperty]
        public string SpouseName { get; set; }

        /// <summary>
        /// CMCNTCTS.ChildrenNames
        /// </summary>
        [JsonProperty]
        public string ChildrenNames { get; set; }

        /// <summary>
        /// CMCNTCTS.Comments
        /// </summary>
        [JsonProperty]
        public string Comments { get; set; }

        /// <summary>
        /// CMCNTCTS.WebSite
        /// </summary>
        [JsonProperty]
        public string WebSite { get; set; }

        /// <summary>
        /// CMCNTCTS.InsertedBy
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// CMCNTCTS.InsertedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// CMCNTCTS.LastChangedBy
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// CMCNTCTS.LastChangedDateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// CMCNTCTS.AdditionalShipTo
        /// </summary>
        [JsonProperty]
        public bool AdditionalShipTo { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyMarketing
        /// </summary>
        [JsonProperty]
        public bool NotifyMarketing { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyStatement
        /// </summary>
        [JsonProperty]
        public bool NotifyStatement { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyMaterials
        /// </summary>
        [JsonProperty]
        public bool NotifyMaterials { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyInvoice
        /// </summary>
        [JsonProperty]
        public bool NotifyInvoice { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyAcknowledgement
        /// </summary>
        [JsonProperty]
        public bool NotifyAcknowledgement { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyQuote
        /// </summary>
        [JsonProperty]
        public bool NotifyQuote { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyBidPro
        /// </summary>
        [JsonProperty]
        public bool NotifyBidPro { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyWorkOrder
        /// </summary>
        [JsonProperty]
        public bool NotifyWorkOrder { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifySchedule
        /// </summary>
        [JsonProperty]
        public bool NotifySchedule { get; set; }

        /// <summary>
        /// CMCNTCTS.NotifyPO
        /// </summary>
        [JsonProperty]
        public bool NotifyPO { get; set; }

        /// <summary>
        /// 1 = has notes; 0 = no notes; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasNotes { get; private set; }

        /// <summary>
        /// 1 = has remarks; 0 = no remarks; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasRemarks { get; private set; }

        /// <summary>
        /// 1 = has pictures; 0 = no pictures; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasAttachments { get; private set; }

        /// <summary>
        /// 1 = has contacts; 0 = no contacts; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasContacts { get; private set; }

        /// <summary>
        /// 1 = has PDFs; 0 = no PDFs; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasPDFHistory { get; private set; }

        /// <summary>
        /// 1 = is tracked; 0 = not tracked; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasOrderTracking { get; private set; }

        /// <summary>
        /// 1 = has interoffice mail; 0 = none; -1 = not performed
        /// </summary>
        [JsonProperty]
        public int HasInterofficeMail { get; private set; }

        /// <summary>
        /// Generates an CMCNTCTS model
        /// </summary>
        public CMCNTCTS GenerateModel()
        {
            // The stored record is fetched first, so any CMCNTCTS member not set below keeps its
            // stored value. When CMCNTCTS.Get returns null, a new empty model is filled instead.
            CMCNTCTS model = CMCNTCTS.Get(SeqNum);

            if (model == null)
            {
                model = new CMCNTCTS();
            }

            // The audit fields (InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime)
            // are also taken from the JSON values. RelatedTableDescription and the Has* counters
            // are not written back because they are derived data.
            model.ContactID = this.SeqNum;
            model.DateCreated = this.DateCreated;
            model.CreatedBy = this.CreatedBy;
            model.DateEdited = this.DateEdited;
            model.EditedBy = this.EditedBy;
            // This reverses the constructor's enum conversions, turning ViewingRights into its
            // byte form and RelatedTable back into its stored value.
            model.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(this.ViewingRights);
            model.RelatedTable = ContactRelatedTableHelper.Get(this.RelatedTable);
            model.RelatedTableID = this.RelatedTableID;
            // Active false is stored as Status true, mirroring the inversion in the constructor.
            model.Status = !this.Active;
            model.FirstName = this.FirstName;
            model.LastName = this.LastName;
            model.JobTitle = this.JobTitle;
            model.CompanyName = this.CompanyName;
            model.AddressType = this.AddressType;
            model.Address1 = this.Address1;
            model.Address2 = this.Address2;
            model.City = this.City;
            model.State = this.State;
            model.Zip = this.Zip;
            model.OtherAddressType = this.OtherAddressType;
            model.OtherAddress1 = this.OtherAddress1;
            model.OtherAddress2 = this.OtherAddress2;
            model.OtherCity = this.OtherCity;
            model.OtherState = this.OtherState;
            model.OtherZip = this.OtherZip;
            // These four phone fields use TelephoneFromJson to match the TelephoneToJson calls in
            // the constructor.
            model.HomePhone = JsonHelper.TelephoneFromJson(this.HomePhone);
            model.WorkPhone = JsonHelper.TelephoneFromJson(this.WorkPhone);
            model.WorkExt = this.WorkExt;
            model.CellPhone = JsonHelper.TelephoneFromJson(this.CellPhone);
            model.OtherPhone = JsonHelper.TelephoneFromJson(this.OtherPhone);
            model.OtherDescription = this.OtherDescription;
            model.Email = this.Email;
            model.ContactMethod = this.ContactMethod;
            model.Nickname = this.Nickname;
            model.SpouseName = this.SpouseName;
            model.ChildrenNames = this.ChildrenNames;
            model.Comments = this.Comments;
            model.WebSite = this.WebSite;
            model.AdditionalShipTo = this.AdditionalShipTo;
            model.NotifyMarketing = this.NotifyMarketing;
            model.NotifyStatement = this.NotifyStatement;
            model.NotifyMaterials = this.NotifyMaterials;
            model.NotifyInvoice = this.NotifyInvoice;
            model.NotifyAcknowledgement = this.NotifyAcknowledgement;
            model.NotifyQuote = this.NotifyQuote;
            model.NotifyBidPro = this.NotifyBidPro;
            model.NotifyWorkOrder = this.NotifyWorkOrder;
            model.NotifySchedule = this.NotifySchedule;
            model.NotifyPO = this.NotifyPO;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            // The filled model is returned; nothing in this method saves it.
            return model;
        }

        /// <summary>
        /// This returns the fixed type name and includes no field values.
        /// </summary>
        public override string ToString()
        {
            return "CMCNTCTSJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other fields
        /// hold. Two new contacts that both still have SeqNum 0 therefore compare equal, and a
        /// subclass instance passes the is check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is CMCNTCTSJsonModel)
            {
                CMCNTCTSJsonModel jsonModel = (CMCNTCTSJsonModel)obj;
                return jsonModel.SeqNum == this.SeqNum;
            }
            return false;
        }

        /// <summary>
        /// The hash uses only SeqNum so that it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts CMCNTCTS model to CMCNTCTSJsonModel and does the related table
        /// </summary>
        /// <param name="models">Model list</param>
        public static List<CMCNTCTSJsonModel> ToJsonModel(List<CMCNTCTS> models)
        {
            // A null input returns an empty list and runs no queries; the method never returns
            // null.
            List<CMCNTCTSJsonModel> jsonModels = new List<CMCNTCTSJsonModel>();
            if (models != null)
            {
                foreach (CMCNTCTS model in models)
                {
                    // Lookups are turned off for each item so they can run once below over the
                    // whole list. That makes two queries in total instead of two per contact.
                    jsonModels.Add(new CMCNTCTSJsonModel(model, false, false));
                }
                // For an empty but non-null list, both lookups return straight away at their Count
                // check.
                RelatedTableLookup(jsonModels);
                CommunicationsLookup(jsonModels);
            }
            return jsonModels;
        }

        /// <summary>
        /// Looksup the RelatedTable table associated with the model, and condenses it to the summary
        /// </summary>
        /// <param name="jsonModels"></param>
        private static void RelatedTableLookup(List<CMCNTCTSJsonModel> jsonModels)
        {
            // A null or empty list returns without touching the database.
            if (jsonModels != null && jsonModels.Count > 0)
            {
                // dict maps each SeqNum to the first model that has it, so a later duplicate in
                // the list never gets a description. The ids list keeps every SeqNum, duplicates
                // included, for the IN clause.
                Dictionary<int, CMCNTCTSJsonModel> dict = new Dictionary<int, CMCNTCTSJsonModel>();
                List<int> ids = new List<int>();
                foreach (CMCNTCTSJsonModel jsonModel in jsonModels)
                {
                    if (!dict.ContainsKey(jsonModel.SeqNum))
                    {
                        dict.Add(jsonModel.SeqNum, jsonModel);
                    }
                    ids.Add(jsonModel.SeqNum);
                }
                if (ids.Count > 0)
                {
                    // The command comes from DbLogon and is disposed by the using block. Its
                    // parameters are cleared because the ids are written straight into the SQL
                    // text.
                    using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                    {
                        sqlCmd.Parameters.Clear();
                        // For each contact, COALESCE tries one subquery per related table. Each
                        // subquery is guarded by X.RelatedTable equal to its own code, so at most
                        // one can produce a value. For example, a contact with RelatedTable 11
                        // pointing at JeHdrWin EstNum 'E100', SubNum 7 gets 'E100-007', and one
                        // with RelatedTable 12 pointing at PurOrder PoNum 'P5', PoLine 12 gets
                        // 'P5-0012'.
                        sqlCmd.CommandText = $@"SELECT X.[ContactID], COALESCE((SELECT [Cust_Name] FROM [Customer] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 1),(SELECT [Supplier] FROM [Supplier] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 3),(SELECT [FirstName] + ' ' + [LastName] FROM [Personnel] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 4),(SELECT [Manufacturer] FROM [Manufacturer] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 5),(SELECT [FirstName] + ' ' + [LastName] FROM [YHomeBuyer] WITH(NOLOCK) WHERE [HomeBuyerID] = X.RelatedTableID AND X.[RelatedTable] = 6),(SELECT [ProjectName] FROM [VProjectOverview] WITH(NOLOCK) WHERE [ProjectOverviewID] = X.RelatedTableID AND X.[RelatedTable] = 7),(SELECT [CollectionName] FROM [CMCOLHDR] WITH(NOLOCK) WHERE [CollectionID] = X.RelatedTableID AND X.[RelatedTable] = 8),(SELECT [Inv_Num] FROM [Header] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 9),(SELECT [Inv_Num] FROM [Estimate] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 10),(SELECT [EstNum] + '-' + RIGHT('000' + CAST([SubNum] AS VarChar(3)), 3) FROM [JeHdrWin] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 11),(SELECT [PoNum] + '-' + RIGHT('0000' + CAST([PoLine] AS VarChar(4)), 4) FROM [PurOrder] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 12),(SELECT [Inv_Num] FROM ActsPay WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 13),(SELECT [Description] FROM [YRequest] WITH(NOLOCK) WHERE [RequestID] = X.RelatedTableID AND X.[RelatedTable] = 15),(SELECT [Inv_Num] FROM [Recur_AR_Head] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 16),(SELECT [Inv_Num] + '-' + CAST([Line_Num] AS VarChar) FROM [CustLine] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 17),(SELECT [Inv_Num] + '-' + CAST([Line_Num] AS VarChar) FROM [EstLine] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 18),(SELECT [EstNum] + '-' + RIGHT('000' + CAST([SubNum] AS VarChar), 3) + ' Line ' + CAST([LineNum] AS VarChar) FROM [JeDtlWin] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 19),(SELECT B.[Cust_Name] FROM CMUPS A WITH(NOLOCK) LEFT OUTER JOIN [Customer] B WITH(NOLOCK) ON A.[CusSeqNum] = B.[SeqNum] WHERE [UpID] = X.RelatedTableID AND X.[RelatedTable] = 96),(SELECT [Item_Num] + '-' + RIGHT('000000' + CAST([SeqNum] AS VarChar(6)), 6) FROM [ItemInventory] WITH(NOLOCK) WHERE [SystemRefNum] = X.RelatedTableID AND X.[RelatedTable] = 100),(SELECT [Roll_Num] FROM [RollInventory] WITH(NOLOCK) WHERE [SeqNum] = X.RelatedTableID AND X.[RelatedTable] = 101)) FROM CMCNTCTS X WITH(NOLOCK) WHERE ContactID IN({string.Join(",", ids)})";
                        using (SqlDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // When no subquery matched, the column is DBNull and the
                                // description stays an empty string.
                                if (!reader.IsDBNull(1))
                                {
                                    int id = reader.GetInt32(0);
                                    if (dict.ContainsKey(id))
                                    {
                                        dict[id].RelatedTableDescription = reader.GetString(1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looksup the Communication center items associated with the model and count them to the summary
        /// </summary>
        /// <param name="jsonModels"></param>
        private static void CommunicationsLookup(List<CMCNTCTSJsonModel> jsonModels)
        {
            // A null or empty list returns without querying.
            if (jsonModels != null && jsonModels.Count > 0)
            {
                // As in RelatedTableLookup, only the first model with a given SeqNum receives
                // counts.
                Dictionary<int, CMCNTCTSJsonModel> dict = new Dictionary<int, CMCNTCTSJsonModel>();
                List<string> ids = new List<string>();
                foreach (CMCNTCTSJsonModel jsonModel in jsonModels)
                {
                    if (!dict.ContainsKey(jsonModel.SeqNum))
                    {
                        dict.Add(jsonModel.SeqNum, jsonModel);
                    }
                    // Each id is written as a quoted literal, so SeqNum 12 becomes '12' in all
                    // three IN clauses.
                    ids.Add("'" + jsonModel.SeqNum.ToString() + "'");
                }
                if (ids.Count > 0)
                {
                    using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                    {
                        sqlCmd.Parameters.Clear();
                        // Each branch returns a type tag, the contact id as text and the item's
                        // own key. ParamOne is read as is, while the other two branches CAST their
                        // id to varchar so the column can be read with GetString. Because the item
                        // key differs from row to row, UNION's removal of duplicate rows does not
                        // merge separate items.
                        sqlCmd.CommandText = $@"SELECT 'pict',[ParamOne],[SeqNum] FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=31 AND [ParamOne] IN ({string.Join(",", ids)})
UNION SELECT 'mail',CAST([RelatedTableId] AS varchar),[SeqNum] FROM [dbo].[RFMSMAIL] WITH(NOLOCK) WHERE [TableName]='CMCNTCTS' AND [Key1]='Contact' AND [RelatedTableID] IN ({string.Join(",", ids)})
UNION SELECT 'cmnote',CAST([RelatedTableId] AS varchar),[NoteID] FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=2 AND [RelatedTableID] IN ({string.Join(",", ids)})
  ";
                        using (SqlDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The tag in column 0 decides which counter this row increments.
                                string withType = reader.GetString(0);
                                // The id text is parsed through Utilities.ConvertType with -999
                                // passed as the second argument; rows whose id is not a key in
                                // dict are ignored.
                                int id = Utilities.ConvertType<int>(reader.GetString(1), -999);
                                if (dict.ContainsKey(id))
                                {
                                    // 'pict' rows count as attachments and 'cmnote' rows as
                                    // remarks.
                                    if (withType == "pict")
                                    {
                                        dict[id].HasAttachments++;
                                    }
                                    else if (withType == "cmnote")
                                    {
                                        dict[id].HasRemarks++;
                                    }
                                    else
                                    {
                                        // Any other tag, which in this query can only be 'mail',
                                        // counts as interoffice mail.
                                        dict[id].HasInterofficeMail++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
