/*
 * Carries a collection header record between the CMCOLHDR model and JSON, in both directions. The
 * public constructor copies a loaded CMCOLHDR into the JSON-facing properties. On the way it turns
 * phone numbers into their JSON string form, turns the viewing-rights and related-table values
 * into enums, and negates Status into Active. Json.NET builds incoming instances through the
 * private constructor and then fills in the properties it finds. GenerateModel goes the other way:
 * it fetches the stored record by SeqNum, or starts a blank one, and writes back the editable
 * fields, leaving out the creation, edit and audit fields. Equals and GetHashCode rest on SeqNum
 * alone.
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
    public class CMCOLHDRJsonModel
    {
        /// <summary>
        /// Json.NET can call this constructor although it is private, because of the attribute. It
        /// then assigns only the properties present in the incoming JSON, so every value set here
        /// is what a property holds when the client omits it. Strings become empty rather than
        /// null, numbers become zero, dates become null and Active becomes false.
        /// </summary>
        [JsonConstructor]
        private CMCOLHDRJsonModel()
        {
            SeqNum = 0;

            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            // These defaults match the fallback values given to ZenlavoEnumConverter on the
            // ViewingRights and RelatedTable properties.
            ViewingRights = ViewingRights.Public;
        
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            // Because Active starts false, a client that sends no Active field ends up with Status
            // true once GenerateModel negates it.
            Active = false;
            CollectionName = "";
            CollectionType = "";
            Completed = "";
            JobNumber = "";
            RelatedBidProSeqNum = 0;
            
            EstimateDate = null;
            StartDate = null;
            CompleteDate = null;

            Date1 = null;
            Date2 = null;
            Date3 = null;
            Date4 = null;
            Date5 = null;
            Date6 = null;

            User1 = "";
            User2 = "";
            User3 = "";
            User4 = "";
            PrimaryContact = "";
            PrimaryBusiness = "";
            PrimaryAddress1 = "";
            PrimaryAddress2 = "";
            PrimaryCity = "";
            PrimaryState = "";
            PrimaryZip = "";
            PrimaryWorkPhone = "";
            PrimaryMobilePhone = "";
            PrimaryEmail = "";
            BusinessPhone = "";
            OtherPhone = "";
            OtherPhoneDescrip = "";

            Store = 0;
            ContractNumber = "";
            ProposalNumber = 0;
            TransmittalNumber = 0;
            RequestNumber = 0;
            ProjectManager = "";
            Salesperson = "";
            Estimator = "";
            Architect = "";
            ArchitectAddress1 = "";
            ArchitectAddress2 = "";
            ArchitectCity = "";
            ArchitectState = "";
            ArchitectZip = "";
            ArchitectPhone = "";
            SiteName = "";
            SiteAddress1 = "";
            SiteAddress2 = "";
            SiteCity = "";
            SiteState = "";
            SiteZip = "";
            SitePhone = "";
            Description = "";
            WarrantyDate = null;
            WageReportDate = null;

            CustSeqNum = 0;
            Tele1 = "";
            Tele1Ext = "";
            Tele2 = "";
            WorkPhoneDesc = "";
            MobilePhoneDesc = "";
            BusPhoneDesc = "";

            // Audit values start empty or null here, and GenerateModel never reads them back from
            // an incoming model.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so when cmcolhdr is null the result is a model
        /// holding only those defaults, with SeqNum 0, instead of an exception. A null entry passed
        /// in by ToJsonModel takes the same path.
        /// </summary>
        public CMCOLHDRJsonModel(CMCOLHDR cmcolhdr) : this()
        {
            if (cmcolhdr != null)
            {
                // The record's CollectionID becomes SeqNum, which GenerateModel later uses both as
                // the lookup key and as the value written back to CollectionID.
                SeqNum = cmcolhdr.CollectionID;

                // These creation and edit stamps are only read out here; GenerateModel does not
                // copy them back onto the record.
                DateCreated = cmcolhdr.DateCreated;
                CreatedBy = cmcolhdr.CreatedBy;
                DateEdited = cmcolhdr.DateEdited;
                EditedBy = cmcolhdr.EditedBy;
                // GetViewingRights maps the stored value to the enum and GenerateModel reverses it
                // with GetViewingRightsByte. The two helpers must stay inverse for a round trip to
                // keep the value.
                ViewingRights = ViewingRightsHelper.GetViewingRights(cmcolhdr.ViewingRights);
                // The same SourceDestinationHelper.Get name is used in both directions: stored
                // value to SourceDestinationTable here, and enum back to the stored value in
                // GenerateModel.
                RelatedTable = SourceDestinationHelper.Get(cmcolhdr.RelatedTable);
                RelatedTableID = cmcolhdr.RelatedTableID;
                // The stored Status flag has the opposite sense to Active, so Status true gives
                // Active false. GenerateModel applies the same negation back, which leaves the
                // flag unchanged across a round trip.
                Active = !cmcolhdr.Status;
                CollectionName = cmcolhdr.CollectionName;
                CollectionType = cmcolhdr.CollectionType;
                Completed = cmcolhdr.Completed;
                JobNumber = cmcolhdr.JobNumber;
                RelatedBidProSeqNum = cmcolhdr.RelatedBidProSeqNum;

                EstimateDate = cmcolhdr.EstimateDate;
                StartDate = cmcolhdr.StartDate;
                CompleteDate = cmcolhdr.CompleteDate;

                Date1 = cmcolhdr.Date1;
                Date2 = cmcolhdr.Date2;
                Date3 = cmcolhdr.Date3;
                Date4 = cmcolhdr.Date4;
                Date5 = cmcolhdr.Date5;
                Date6 = cmcolhdr.Date6;

                User1 = cmcolhdr.User1;
                User2 = cmcolhdr.User2;
                User3 = cmcolhdr.User3;
                User4 = cmcolhdr.User4;

                PrimaryContact = cmcolhdr.PrimaryContact;
                PrimaryBusiness = cmcolhdr.PrimaryBusiness;
                PrimaryAddress1 = cmcolhdr.PrimaryAddress1;
                PrimaryAddress2 = cmcolhdr.PrimaryAddress2;
                PrimaryCity = cmcolhdr.PrimaryCity;
                PrimaryState = cmcolhdr.PrimaryState;
                PrimaryZip = cmcolhdr.PrimaryZip;
                // Every telephone field goes through TelephoneToJson here and through
                // TelephoneFromJson in GenerateModel. A phone field added later needs both calls
                // to keep the two sides in the same format.
                PrimaryWorkPhone = JsonHelper.TelephoneToJson(cmcolhdr.PrimaryWorkPhone);
                PrimaryMobilePhone = JsonHelper.TelephoneToJson(cmcolhdr.PrimaryMobilePhone);
                PrimaryEmail = cmcolhdr.PrimaryEmail;
                BusinessPhone = JsonHelper.TelephoneToJson(cmcolhdr.BusinessPhone);
                OtherPhone = JsonHelper.TelephoneToJson(cmcolhdr.OtherPhone);
                OtherPhoneDescrip = cmcolhdr.OtherPhoneDescrip;

                Store = cmcolhdr.Store;
                ContractNumber = cmcolhdr.ContractNumber;
                ProposalNumber = cmcolhdr.ProposalNumber;
                TransmittalNumber = cmcolhdr.TransmittalNumber;
                RequestNumber = cmcolhdr.RequestNumber;
                ProjectManager = cmcolhdr.ProjectManager;
                Salesperson = cmcolhdr.Salesperson;
                Estimator = cmcolhdr.Estimator;
                Architect = cmcolhdr.Architect;
                ArchitectAddress1 = cmcolhdr.ArchitectAddress1;
                ArchitectAddress2 = cmcolhdr.ArchitectAddress2;
                ArchitectCity = cmcolhdr.ArchitectCity;
                ArchitectState = cmcolhdr.ArchitectState;
                ArchitectZip = cmcolhdr.ArchitectZip;
                ArchitectPhone = JsonHelper.TelephoneToJson(cmcolhdr.ArchitectPhone);
                SiteName = cmcolhdr.SiteName;
                SiteAddress1 = cmcolhdr.SiteAddress1;
                SiteAddress2 = cmcolhdr.SiteAddress2;
                SiteCity = cmcolhdr.SiteCity;
                SiteState = cmcolhdr.SiteState;
                SiteZip = cmcolhdr.SiteZip;
                SitePhone = JsonHelper.TelephoneToJson(cmcolhdr.SitePhone);
                Description = cmcolhdr.Description;
                WarrantyDate = cmcolhdr.WarrantyDate;
                WageReportDate = cmcolhdr.WageReportDate;

                CustSeqNum = cmcolhdr.CustSeqNum;
                Tele1 = JsonHelper.TelephoneToJson(cmcolhdr.Tele1);
                // The extension is copied as is, not through the telephone conversion applied to
                // Tele1 and Tele2.
                Tele1Ext = cmcolhdr.Tele1Ext;
                Tele2 = JsonHelper.TelephoneToJson(cmcolhdr.Tele2);
                WorkPhoneDesc = cmcolhdr.WorkPhoneDesc;
                MobilePhoneDesc = cmcolhdr.MobilePhoneDesc;
                BusPhoneDesc = cmcolhdr.BusPhoneDesc;

                // The audit columns are sent to the client but, like the creation and edit fields,
                // are not taken back by GenerateModel.
                InsertedBy = cmcolhdr.InsertedBy;
                InsertedDateTime = cmcolhdr.InsertedDateTime;
                LastChangedBy = cmcolhdr.LastChangedBy;
                LastChangedDateTime = cmcolhdr.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Identifier copied from CollectionID. Besides being serialized, it is the key
        /// GenerateModel loads by and the only value Equals and GetHashCode compare.
        /// </summary>
        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// Dates use the project's own Date type, written and read through ZenlavoDateConverter
        /// rather than Json.NET's default date handling; the other Date-typed properties below
        /// follow the same pattern.
        /// </summary>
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

        /// <summary>
        /// The second attribute argument is handed to ZenlavoEnumConverter as the enum's default
        /// value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights
        {
            get;
            set;
        }

        /// <summary>
        /// Same converter pattern as ViewingRights, with Unknown as the fallback value handed to
        /// the converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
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

        /// <summary>
        /// Inverse of the stored Status flag, not a copy of it: Active true corresponds to Status
        /// false.
        /// </summary>
        [JsonProperty]
        public bool Active
        {
            get;
            set;
        }

        [JsonProperty]
        public string CollectionName
        {
            get;
            set;
        }

        [JsonProperty]
        public string CollectionType
        {
            get;
            set;
        }

        [JsonProperty]
        public string Completed
        {
            get;
            set;
        }

        [JsonProperty]
        public string JobNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public int RelatedBidProSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date EstimateDate
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date StartDate
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date CompleteDate
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date1
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date2
        {
            get;
            set;
        }


        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date3
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date4
        {
            get;
            set;
        }


        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date5
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date Date6
        {
            get;
            set;
        }

        [JsonProperty]
        public string User1
        {
            get;
            set;
        }

        [JsonProperty]
        public string User2
        {
            get;
            set;
        }

        [JsonProperty]
        public string User3
        {
            get;
            set;
        }

        [JsonProperty]
        public string User4
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryContact
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryBusiness
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryCity
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryState
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryZip
        {
            get;
            set;
        }

        /// <summary>
        /// Phone strings here are in the form produced by JsonHelper.TelephoneToJson and are passed
        /// to TelephoneFromJson when the model is generated back.
        /// </summary>
        [JsonProperty]
        public string PrimaryWorkPhone
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryMobilePhone
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrimaryEmail
        {
            get;
            set;
        }

        [JsonProperty]
        public string BusinessPhone
        {
            get;
            set;
        }

        [JsonProperty]
        public string OtherPhone
        {
            get;
            set;
        }

        [JsonProperty]
        public string OtherPhoneDescrip
        {
            get;
            set;
        }

        [JsonProperty]
        public int Store
        {
            get;
            set;
        }

        [JsonProperty]
        public string ContractNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public int ProposalNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public int TransmittalNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public int RequestNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public string ProjectManager
        {
            get;
            set;
        }

        [JsonProperty]
        public string Salesperson
        {
            get;
            set;
        }

        [JsonProperty]
        public string Estimator
        {
            get;
            set;
        }

        [JsonProperty]
        public string Architect
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectCity
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectState
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectZip
        {
            get;
            set;
        }

        [JsonProperty]
        public string ArchitectPhone
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteName
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteCity
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteState
        {
            get;
            set;
        }

        [JsonProperty]
        public string SiteZip
        {
            get;
            set;
        }

        [JsonProperty]
        public string SitePhone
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
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date WarrantyDate
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date WageReportDate
        {
            get;
            set;
        }

        [JsonProperty]
        public int CustSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string Tele1
        {
            get;
            set;
        }

        [JsonProperty]
        public string Tele1Ext
        {
            get;
            set;
        }

        [JsonProperty]
        public string Tele2
        {
            get;
            set;
        }

        [JsonProperty]
        public string WorkPhoneDesc
        {
            get;
            set;
        }

        [JsonProperty]
        public string MobilePhoneDesc
        {
            get;
            set;
        }

        [JsonProperty]
        public string BusPhoneDesc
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

        /// <summary>
        /// Unlike the Date-typed fields, the audit timestamps are plain nullable DateTime values
        /// with no converter, so Json.NET's own date handling applies to them.
        /// </summary>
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
        /// Builds the record to store from this JSON state. CMCOLHDR.Get(SeqNum) supplies the
        /// existing record, so fields not assigned below keep what that record already has:
        /// DateCreated, CreatedBy, DateEdited, EditedBy and the Inserted and LastChanged values.
        /// When Get returns null, a fresh CMCOLHDR is used instead and those fields keep whatever
        /// that new object holds.
        /// </summary>
        public CMCOLHDR GenerateModel()
        {
            CMCOLHDR cmcolhdr = CMCOLHDR.Get(SeqNum);

            if (cmcolhdr == null)
            {
                cmcolhdr = new CMCOLHDR();
            }

            // No need changed information in the Json Model from client.
            cmcolhdr.CollectionID = SeqNum;

                // Each conversion in this block is the inverse of the one the public constructor
                // applies to the same field. For example, Active false from the client becomes
                // Status true.
                cmcolhdr.ViewingRights = ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
                cmcolhdr.RelatedTable = SourceDestinationHelper.Get(RelatedTable);
                cmcolhdr.RelatedTableID = RelatedTableID;
                cmcolhdr.Status = !Active;
                cmcolhdr.CollectionName = CollectionName;
                cmcolhdr.CollectionType = CollectionType;
                cmcolhdr.Completed = Completed;
                cmcolhdr.JobNumber = JobNumber;
                cmcolhdr.RelatedBidProSeqNum = RelatedBidProSeqNum;

                cmcolhdr.EstimateDate = EstimateDate;
                cmcolhdr.StartDate = StartDate;
                cmcolhdr.CompleteDate = CompleteDate;

                cmcolhdr.Date1 = Date1;
                cmcolhdr.Date2 = Date2;
                cmcolhdr.Date3 = Date3;
                cmcolhdr.Date4 = Date4;
                cmcolhdr.Date5 = Date5;
                cmcolhdr.Date6 = Date6;

                cmcolhdr.User1 = User1;
                cmcolhdr.User2 = User2;
                cmcolhdr.User3 = User3;
                cmcolhdr.User4 = User4;
                cmcolhdr.PrimaryContact = PrimaryContact;
                cmcolhdr.PrimaryBusiness = PrimaryBusiness;
                cmcolhdr.PrimaryAddress1 = PrimaryAddress1;
                cmcolhdr.PrimaryAddress2 = PrimaryAddress2;
                cmcolhdr.PrimaryCity = PrimaryCity;
                cmcolhdr.PrimaryState = PrimaryState;
                cmcolhdr.PrimaryZip = PrimaryZip;
                cmcolhdr.PrimaryWorkPhone = JsonHelper.TelephoneFromJson(PrimaryWorkPhone);
                cmcolhdr.PrimaryMobilePhone = JsonHelper.TelephoneFromJson(PrimaryMobilePhone);
                cmcolhdr.PrimaryEmail = PrimaryEmail;
                cmcolhdr.BusinessPhone = JsonHelper.TelephoneFromJson(BusinessPhone);
                cmcolhdr.OtherPhone = JsonHelper.TelephoneFromJson(OtherPhone);
                cmcolhdr.OtherPhoneDescrip = OtherPhoneDescrip;

                cmcolhdr.Store = Store;
                cmcolhdr.ContractNumber = ContractNumber;
                cmcolhdr.ProposalNumber = ProposalNumber;
                cmcolhdr.TransmittalNumber = TransmittalNumber;
                cmcolhdr.RequestNumber = RequestNumber;
                cmcolhdr.ProjectManager = ProjectManager;
                cmcolhdr.Salesperson = Salesperson;
                cmcolhdr.Estimator = Estimator;
                cmcolhdr.Architect = Architect;
                cmcolhdr.ArchitectAddress1 = ArchitectAddress1;
                cmcolhdr.ArchitectAddress2 = ArchitectAddress2;
                cmcolhdr.ArchitectCity = ArchitectCity;
                cmcolhdr.ArchitectState = ArchitectState;
                cmcolhdr.ArchitectZip = ArchitectZip;
                cmcolhdr.ArchitectPhone = JsonHelper.TelephoneFromJson(ArchitectPhone);
                cmcolhdr.SiteName = SiteName;
                cmcolhdr.SiteAddress1 = SiteAddress1;
                cmcolhdr.SiteAddress2 = SiteAddress2;
                cmcolhdr.SiteCity = SiteCity;
                cmcolhdr.SiteState = SiteState;
                cmcolhdr.SiteZip = SiteZip;
                cmcolhdr.SitePhone = JsonHelper.TelephoneFromJson(SitePhone);
                cmcolhdr.Description = Description;
                cmcolhdr.WarrantyDate = WarrantyDate;
                cmcolhdr.WageReportDate = WageReportDate;

                cmcolhdr.CustSeqNum = CustSeqNum;
                cmcolhdr.Tele1 = JsonHelper.TelephoneFromJson(Tele1);
                cmcolhdr.Tele1Ext = Tele1Ext;
                cmcolhdr.Tele2 =JsonHelper.TelephoneFromJson(Tele2);
                cmcolhdr.WorkPhoneDesc = WorkPhoneDesc;
                cmcolhdr.MobilePhoneDesc = MobilePhoneDesc;
                cmcolhdr.BusPhoneDesc = BusPhoneDesc;
            

            // Nothing in this method saves the record; it is only filled in and returned.
            return cmcolhdr;
        }

        /// <summary>
        /// Returns the fixed type name, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "CMCOLHDRJsonModel";
        }

        /// <summary>
        /// Two models are equal whenever their SeqNum values match, whatever their other fields
        /// hold. Two models built from null records both have SeqNum 0 and so compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMCOLHDRJsonModel && ((CMCOLHDRJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts records one by one, keeping their order. A null list gives an empty list, and a
        /// null entry gives a default model rather than an exception.
        /// </summary>
        public static List<CMCOLHDRJsonModel> ToJsonModel(List<CMCOLHDR> models)
        {
            var items = new List<CMCOLHDRJsonModel>();

            if (models != null)
            {
                foreach (var model in models)
                {
                    items.Add(new CMCOLHDRJsonModel(model));
                }
            }

            return items;
        }
    }
}
