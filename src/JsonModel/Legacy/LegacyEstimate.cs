/*
 * Converts estimates between the database-backed BidProEstimate model and a flat JSON shape
 * serialized with Newtonsoft.Json. One constructor copies a BidProEstimate header, its
 * attachments, its lines with their print-group placement and an optional lock entry into plain
 * string, number and flag properties. GetModel goes the other way: it loads or creates the stored
 * header, writes the JSON values onto it, merges JSON lines into the stored lines by sequence
 * number, and refreshes product info on every line. Dates, names, customer type and overhead
 * margin type travel as strings and are converted by helper classes in each direction.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using static Zenlavo.Database.DbLogon;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// JSON form of an estimate header together with its lines, attachments and optional lock;
    /// every public property below is marked for serialization.
    /// </summary>
    [JsonObject]
    public class LegacyEstimate
    {
        /// <summary>
        /// Used by Json.NET when deserializing and chained by the converting constructor, so any
        /// property the JSON or the source header does not supply keeps the default set here
        /// instead of null.
        /// </summary>
        [JsonConstructor]
        public LegacyEstimate()
        {
            ActionFlag = ActionFlag.None;
            EstimateNumber = "";
            SubEstimateNumber = 1;
            EstimateDate = "";
            CustomerFirstName = "";
            CustomerLastName = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerZip = "";
            CustomerCounty = "";
            ProjectFirstName = "";
            ProjectLastName = "";
            ProjectAddress1 = "";
            ProjectAddress2 = "";
            ProjectCity = "";
            ProjectState = "";
            ProjectZip = "";
            ProjectCounty = "";
            Model = "";
            Unit = "";
            Telephone = "";
            SalesPerson1 = "";
            SalesPerson2 = "";
            JobNumber = "";
            Material = 0;
            InstallerService = 0;
            SalesTax = 0;
            EstimateGrossProfit = 0;
            GrossProfitPercent1 = 0;
            GrossProfitPercent2 = 0;
            GrossProfitPercent3 = 0;
            // Defaults to selection 1, the same value GetModel later writes to
            // GrossProfitSelectionFlag.
            GrossProfitFlag = 1;
            MiscCharge = 0;
            MiscTax = 0;
            ChangeFlag = false;
            IsTemplate = false;
            HeaderSeqNum = 0;
            DateExported = "";
            EstimatedCost = 0;
            EstimatedStartDate = "";
            EstimatedCompDate = "";
            JobSuper = "";
            SuperPhone = "";
            Locked = false;
            TemplateNumber = "";
            TemplateSubNumber = 0;
            DateEntered = "";
            CustomerFax = "";
            CustomerEmailAddress = "";
            CustomerTaxExempt = false;
            CustomerSeqNum = 0;
            CustomerTerms = "";
            // Same fallback value that the enum converter on CustomerTaxStatus is given.
            CustomerTaxStatus = TaxStatus.Tax;
            CustomerDiscountRate = 0;
            CustomerDiscountAmount = 0;
            JobTelephone1 = "";
            JobFax = "";
            JobEmailAddress = "";
            CustomerShipSeqNum = 0;
            JobSuperFax = "";
            JobSuperEmailAddress = "";
            CustomerType = "";
            MeasureDate = "";
            PONumber = "";
            IsBeingTracked = false;
            NumberTimesExported = 0;
            EstimateSeqNum = 0;
            PostedByProgram = "";
            User1 = "";
            User2 = "";
            VersionNumber = "";
            OverageName = "";
            OverageAddress1 = "";
            OverageAddress2 = "";
            OverageCity = "";
            OverageState = "";
            OverageZip = "";
            OverageCounty = "";
            Terms = "";
            Reserved = "";
            OverheadMarginPercent = 0;
            OverheadMargin = 0;
            OverheadMarginType = "";
            StoreLocation = 0;
            SeqNum = 0;
            CutsAllowed = 0;
            OverheadFixed = false;
            OverheadPercent = 0;
            CustomerTelephone2 = "";
            WebPublished = false;
            MiscGSTInclude = 0;
            EstimateTotalGSTInclude = 0;
            LMSID = "";
            OverheadByLine = false;
            AdSource = 0;
            OrderType = 0;
            ServiceType = 0;
            ContractType = 0;
            Note = "";
            CustomNote = "";
            Timeslot = 0;
            PromiseDate = "";
            Occupied = false;
            // The recycle-fee flag starts from system configuration rather than a fixed false, so
            // its default follows the installation's settings.
            ApplyRecycleFee = SystemConfiguration.RecycleFeeSettings.FeeInitialCalculate;
            RecycleFee = 0;
            
            // Both lists start empty so the converting constructor can add to them directly and
            // GetModel can loop over Lines without a null check when the JSON has no lines.
            Attachments = new List<LegacyAttachmentDescriptor>();
            Lines = new List<LegacyEstimateLine>();
            // Null means the estimate carries no lock; GetModel then returns a null LockEntry.
            LockInfo = null;
        }
        /// <summary>
        /// Builds the JSON form from a loaded estimate; after this() has set defaults, a null
        /// header leaves the object at those defaults, with the given action flag and lock entry
        /// both ignored.
        /// </summary>
        public LegacyEstimate(ActionFlag headerActionFlag, BidProEstimate bpHeader, LockEntry lockEntry = null) : this()
        {
            if (bpHeader != null)
            {
                ActionFlag = headerActionFlag;
                EstimateNumber = bpHeader.EstimateNumber;
                SubEstimateNumber = bpHeader.SubNumber;
                EstimateDate = Zenlavo.Model.Types.Date.ToString(bpHeader.EstimateDate);
                // Customer.Split yields at least two parts that are read as first and last name;
                // GetModel rejoins them with Customer.Format, so a name survives the round trip as
                // those two parts.
                string[] custName = Customer.Split(bpHeader.CustomerName);
                CustomerFirstName = custName[0];
                CustomerLastName = custName[1];
                // Most free-text fields pass through Utilities.EvalStringIgnoreTab before being
                // stored, while numbers, flags, LMSID and the note HTML are copied as they are.
                CustomerAddress1 = Utilities.EvalStringIgnoreTab(bpHeader.CustomerAddress1);
                CustomerAddress2 = Utilities.EvalStringIgnoreTab(bpHeader.CustomerAddress2);
                CustomerCity = Utilities.EvalStringIgnoreTab(bpHeader.CustomerCity);
                CustomerState = Utilities.EvalStringIgnoreTab(bpHeader.CustomerState);
                CustomerZip = Utilities.EvalStringIgnoreTab(bpHeader.CustomerZip);
                CustomerCounty = Utilities.EvalStringIgnoreTab(bpHeader.CustomerCounty);
                string[] projName = Customer.Split(bpHeader.ProjectName);
                ProjectFirstName = projName[0];
                ProjectLastName = projName[1];
                ProjectAddress1 = Utilities.EvalStringIgnoreTab(bpHeader.ProjectAddress1);
                ProjectAddress2 = Utilities.EvalStringIgnoreTab(bpHeader.ProjectAddress2);
                ProjectCity = Utilities.EvalStringIgnoreTab(bpHeader.ProjectCity);
                ProjectState = Utilities.EvalStringIgnoreTab(bpHeader.ProjectState);
                ProjectZip = Utilities.EvalStringIgnoreTab(bpHeader.ProjectZip);
                ProjectCounty = Utilities.EvalStringIgnoreTab(bpHeader.ProjectCounty);
                Model = Utilities.EvalStringIgnoreTab(bpHeader.Model);
                Telephone = Utilities.EvalStringIgnoreTab(bpHeader.Telephone);
                SalesPerson1 = Utilities.EvalStringIgnoreTab(bpHeader.SalesPerson1);
                SalesPerson2 = Utilities.EvalStringIgnoreTab(bpHeader.SalesPerson2);
                JobNumber = Utilities.EvalStringIgnoreTab(bpHeader.JobNumber);
                Material = bpHeader.Material;
                InstallerService = bpHeader.InstallerService;
                SalesTax = bpHeader.SalesTax;
                EstimateGrossProfit = bpHeader.GrossProfit;
                GrossProfitPercent1 = bpHeader.GrossProfitPercent1;
                GrossProfitPercent2 = bpHeader.GrossProfitPercent2;
                GrossProfitPercent3 = bpHeader.GrossProfitPercent3;
                GrossProfitFlag = bpHeader.GrossProfitSelectionFlag;
                MiscCharge = bpHeader.MiscellaneousCharge;
                MiscTax = bpHeader.MiscellaneousTax;
                ChangeFlag = bpHeader.ChangeFlag;
                IsTemplate = bpHeader.Template;
                HeaderSeqNum = bpHeader.HeaderSeqNum;
                // Dates become strings through Date.ToString; GetModel parses the same fields back
                // with Date.DateFromString.
                DateExported = Date.ToString(bpHeader.DateExp);
                EstimatedCost = bpHeader.Cost;
                EstimatedStartDate = Date.ToString(bpHeader.StartDate);
                EstimatedCompDate = Date.ToString(bpHeader.EndDate);
                JobSuper = Utilities.EvalStringIgnoreTab(bpHeader.JobSuper);
                SuperPhone = Utilities.EvalStringIgnoreTab(bpHeader.SuperPhone);
                Locked = bpHeader.Locked;
                TemplateNumber = Utilities.EvalStringIgnoreTab(bpHeader.TemplateNumber);
                TemplateSubNumber = bpHeader.TemplateSubNumber;
                DateEntered = Date.ToString(bpHeader.DateEntered);
                CustomerFax = Utilities.EvalStringIgnoreTab(bpHeader.CustomerFax);
                CustomerEmailAddress = Utilities.EvalStringIgnoreTab(bpHeader.CustomerEmailAddress);
                CustomerTaxExempt = bpHeader.CustomerTaxExempt;
                CustomerSeqNum = bpHeader.CustomerSeqNum;
                CustomerTerms = Utilities.EvalStringIgnoreTab(bpHeader.CustomerTerms);
                CustomerTaxStatus = bpHeader.CustomerTaxStatus;
                CustomerDiscountRate = bpHeader.CustomerDiscountRate;
                CustomerDiscountAmount = bpHeader.CustomerDiscountAmount;
                JobFax = Utilities.EvalStringIgnoreTab(bpHeader.JobFax);
                JobEmailAddress = Utilities.EvalStringIgnoreTab(bpHeader.JobEmailAddress);
                CustomerShipSeqNum = bpHeader.CustomerShipSeqNum;
                JobSuperFax = Utilities.EvalStringIgnoreTab(bpHeader.JobSuperFax);
                JobSuperEmailAddress = Utilities.EvalStringIgnoreTab(bpHeader.JobSuperEmailAddress);
                // The job-type flag is stored as its full customer-type name; GetModel turns that
                // name back into a flag with GetCustomerTypeFlag.
                CustomerType = JobType.GetCustomerTypeFullName(bpHeader.JobType);
                MeasureDate = Date.ToString(bpHeader.MeasureDate);
                PONumber = Utilities.EvalStringIgnoreTab(bpHeader.PONumber);
                IsBeingTracked = bpHeader.IsBeingTracked;
                NumberTimesExported = bpHeader.NumberTimesExported;
                EstimateSeqNum = bpHeader.EstimateSequenceNumber;
                PostedByProgram = Utilities.EvalStringIgnoreTab(bpHeader.PostedByProgram);
                User1 = Utilities.EvalStringIgnoreTab(bpHeader.UserLabel1);
                User2 = Utilities.EvalStringIgnoreTab(bpHeader.UserLabel2);
                VersionNumber = Utilities.EvalStringIgnoreTab(bpHeader.VersionNumber);
                OverageName = Utilities.EvalStringIgnoreTab(bpHeader.OverageName);
                OverageAddress1 = Utilities.EvalStringIgnoreTab(bpHeader.OverageAddress1);
                OverageAddress2 = Utilities.EvalStringIgnoreTab(bpHeader.OverageAddress2);
                OverageCity = Utilities.EvalStringIgnoreTab(bpHeader.OverageCity);
                OverageState = Utilities.EvalStringIgnoreTab(bpHeader.OverageState);
                OverageZip = Utilities.EvalStringIgnoreTab(bpHeader.OverageZip);
                OverageCounty = Utilities.EvalStringIgnoreTab(bpHeader.OverageCounty);
                Terms = Utilities.EvalStringIgnoreTab(bpHeader.Terms);
                Reserved = Utilities.EvalStringIgnoreTab(bpHeader.Reserved);
                OverheadMarginPercent = bpHeader.OverheadMarginPercent;
                OverheadMargin = bpHeader.OverheadMargin;
                // The margin base is written as a display name rather than its enum value.
                OverheadMarginType = OverheadMarginBaseHelper.OverheadMarginBaseName(bpHeader.OverheadMarginType);
                StoreLocation = bpHeader.Store;
                SeqNum = bpHeader.SeqNum;
                CutsAllowed = bpHeader.CutsAllowed;
                OverheadFixed = bpHeader.OverheadFixed;
                OverheadPercent = bpHeader.OverheadPercent;
                CustomerTelephone2 = Utilities.EvalStringIgnoreTab(bpHeader.CustomerTelephone2);
                WebPublished = bpHeader.WebPublished;
                MiscGSTInclude = bpHeader.MiscellaneousGSTIncluded;
                // EstimateTotal is only filled here; the parameterless constructor leaves it at
                // the numeric default of 0.
                EstimateTotal = bpHeader.Total;
                EstimateTotalGSTInclude = bpHeader.TotalGSTIncluded;
                LMSID = bpHeader.LMSID;
                OverheadByLine = bpHeader.OverheadByLine;
                AdSource = bpHeader.AdSource;
                OrderType = bpHeader.OrderType;
                ServiceType = bpHeader.ServiceType;
                ContractType = bpHeader.ContractType;
                // Notes are carried as their HTML text and written back to the same Html
                // properties in GetModel.
                Note = bpHeader.InternalNote.Html;
                CustomNote = bpHeader.CustomNote.Html;
                Unit = Utilities.EvalStringIgnoreTab(bpHeader.Unit);
                Timeslot = 0;
                PromiseDate = "";
                // Occupied is reduced to a plain boolean by OccupiedHelper before serialization.
                Occupied = OccupiedHelper.AsBoolean(bpHeader.Occupied);
                ApplyRecycleFee = bpHeader.ApplyCARecycleFee;
                RecycleFee = bpHeader.CARecycleFee;
                // Each attachment is wrapped in its own descriptor and appended to the list
                // created by this().
                foreach (var att in bpHeader.Attachments)
                    Attachments.Add(new LegacyAttachmentDescriptor(att));
                // The print-group mapping is fetched once for the whole estimate and looked up per
                // line by line number, not once per line.
                var printGroupMapping = BidProPrintGroup.GetPrintGroupMappings(EstimateNumber, SubEstimateNumber);
                foreach (var line in bpHeader.Lines)
                {
                    LegacyEstimateLine lline = new LegacyEstimateLine(bpHeader, line);
                    // Lines with no entry in the mapping keep whatever print-group values the
                    // LegacyEstimateLine constructor gave them; the check also keeps the indexer
                    // from being used with a missing key.
                    if (printGroupMapping.ContainsKey(lline.LineNumber))
                    {
                        lline.PrintGroupName = printGroupMapping[lline.LineNumber].name;
                        lline.PrintGroupOrder = printGroupMapping[lline.LineNumber].order;
                    }
                    Lines.Add(lline);
                }
                // Lock details are included only when a lock entry is passed in; otherwise
                // LockInfo stays null from this().
                if (lockEntry != null)
                    LockInfo = new LegacyLockInfo(lockEntry);
            }
        }
        

        #region JsonProperties

        /// <summary>
        /// The enum converter is given ActionFlag.None as its argument, the same value the
        /// parameterless constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ActionFlag.None)]
        public ActionFlag ActionFlag { get; set; }
        [JsonProperty]
        public string EstimateNumber { get; set; }
        /// <summary>
        /// A byte, so sub numbers range from 0 to 255; the default is 1 and ToString appends it
        /// after the estimate number.
        /// </summary>
        [JsonProperty]
        public byte SubEstimateNumber { get; set; }
        [JsonProperty]
        public string EstimateDate { get; set; }
        [JsonProperty]
        public string CustomerFirstName { get; set; }
        [JsonProperty]
        public string CustomerLastName { get; set; }
        [JsonProperty]
        public string CustomerAddress1 { get; set; }
        [JsonProperty]
        public string CustomerAddress2 { get; set; }
        [JsonProperty]
        public string CustomerCity { get; set; }
        [JsonProperty]
        public string CustomerState { get; set; }
        [JsonProperty]
        public string CustomerZip { get; set; }
        [JsonProperty]
        public string CustomerCounty { get; set; }
        [JsonProperty]
        public string ProjectFirstName { get; set; }
        [JsonProperty]
        public string ProjectLastName { get; set; }
        [JsonProperty]
        public string ProjectAddress1 { get; set; }
        [JsonProperty]
        public string ProjectAddress2 { get; set; }
        [JsonProperty]
        public string ProjectCity { get; set; }
        [JsonProperty]
        public string ProjectState { get; set; }
        [JsonProperty]
        public string ProjectZip { get; set; }
        [JsonProperty]
        public string ProjectCounty { get; set; }
        [JsonProperty]
        public string Model { get; set; }
        [JsonProperty]
        public string Unit { get; set; }
        [JsonProperty]
        public string Telephone { get; set; }
        [JsonProperty]
        public string SalesPerson1 { get; set; }
        [JsonProperty]
        public string SalesPerson2 { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        /// <summary>
        /// Money and percentage values are doubles copied straight from the header; GetModel does
        /// not write them back.
        /// </summary>
        [JsonProperty]
        public double Material { get; set; }
        [JsonProperty]
        public double InstallerService { get; set; }
        [JsonProperty]
        public double SalesTax { get; set; }
        [JsonProperty]
        public double EstimateTotal { get; set; }
        [JsonProperty]
        public double EstimateGrossProfit { get; set; }
        [JsonProperty]
        public double GrossProfitPercent1 { get; set; }
        [JsonProperty]
        public double GrossProfitPercent2 { get; set; }
        [JsonProperty]
        public double GrossProfitPercent3 { get; set; }
        /// <summary>
        /// Selection index among the three gross-profit percentages, held as a byte.
        /// </summary>
        [JsonProperty]
        public byte GrossProfitFlag { get; set; }
        [JsonProperty]
        public double MiscCharge { get; set; }
        [JsonProperty]
        public double MiscTax { get; set; }
        [JsonProperty]
        public bool ChangeFlag { get; set; }
        [JsonProperty]
        public bool IsTemplate { get; set; }
        [JsonProperty]
        public int HeaderSeqNum { get; set; }
        /// <summary>
        /// Date properties are strings produced by Date.ToString, and an empty string is what the
        /// parameterless constructor leaves when no date is known.
        /// </summary>
        [JsonProperty]
        public string DateExported { get; set; }
        [JsonProperty]
        public double EstimatedCost { get; set; }
        [JsonProperty]
        public string EstimatedStartDate { get; set; }
        [JsonProperty]
        public string EstimatedCompDate { get; set; }
        [JsonProperty]
        public string JobSuper { get; set; }
        [JsonProperty]
        public string SuperPhone { get; set; }
        [JsonProperty]
        public bool Locked { get; set; }
        [JsonProperty]
        public string TemplateNumber { get; set; }
        [JsonProperty]
        public byte TemplateSubNumber { get; set; }
        [JsonProperty]
        public string DateEntered { get; set; }
        [JsonProperty]
        public string CustomerFax { get; set; }
        [JsonProperty]
        public string CustomerEmailAddress { get; set; }
        [JsonProperty]
        public bool CustomerTaxExempt { get; set; }
        [JsonProperty]
        public int CustomerSeqNum { get; set; }
        [JsonProperty]
        public string CustomerTerms { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxStatus.Tax)]
        public TaxStatus CustomerTaxStatus { get; set; }
        [JsonProperty]
        public double CustomerDiscountRate { get; set; }
        [JsonProperty]
        public double CustomerDiscountAmount { get; set; }
        [JsonProperty]
        public string JobTelephone1 { get; set; }
        [JsonProperty]
        public string JobFax { get; set; }
        [JsonProperty]
        public string JobEmailAddress { get; set; }
        [JsonProperty]
        public int CustomerShipSeqNum { get; set; }
        [JsonProperty]
        public string JobSuperFax { get; set; }
        [JsonProperty]
        public string JobSuperEmailAddress { get; set; }
        [JsonProperty]
        public string CustomerType { get; set; }
        [JsonProperty]
        public string MeasureDate { get; set; }
        [JsonProperty]
        public string PONumber { get; set; }
        [JsonProperty]
        public bool IsBeingTracked { get; set; }
        [JsonProperty]
        public int NumberTimesExported { get; set; }
        [JsonProperty]
        public int EstimateSeqNum { get; set; }
        [JsonProperty]
        public string PostedByProgram { get; set; }
        [JsonProperty]
        public string User1 { get; set; }
        [JsonProperty]
        public string User2 { get; set; }
        [JsonProperty]
        public string VersionNumber { get; set; }
        [JsonProperty]
        public string OverageName { get; set; }
        [JsonProperty]
        public string OverageAddress1 { get; set; }
        [JsonProperty]
        public string OverageAddress2 { get; set; }
        [JsonProperty]
        public string OverageCity { get; set; }
        [JsonProperty]
        public string OverageState { get; set; }
        [JsonProperty]
        public string OverageZip { get; set; }
        [JsonProperty]
        public string OverageCounty { get; set; }
        [JsonProperty]
        public string Terms { get; set; }
        [JsonProperty]
        public string Reserved { get; set; }
        [JsonProperty]
        public double OverheadMarginPercent { get; set; }
        [JsonProperty]
        public double OverheadMargin { get; set; }
        [JsonProperty]
        public string OverheadMarginType { get; set; }
        [JsonProperty]
        public int StoreLocation { get; set; }
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int CutsAllowed { get; set; }
        [JsonProperty]
        public bool OverheadFixed { get; set; }
        [JsonProperty]
        public double OverheadPercent { get; set; }
        [JsonProperty]
        public string CustomerTelephone2 { get; set; }
        [JsonProperty]
        public bool WebPublished { get; set; }
        [JsonProperty]
        public double MiscGSTInclude { get; set; }
        [JsonProperty]
        public double EstimateTotalGSTInclude { get; set; }
        [JsonProperty]
        public string LMSID { get; set; }
        [JsonProperty]
        public bool OverheadByLine { get; set; }
        [JsonProperty]
        public int AdSource { get; set; }
        [JsonProperty]
        public int OrderType { get; set; }
        [JsonProperty]
        public int ServiceType { get; set; }
        [JsonProperty]
        public int ContractType { get; set; }
        [JsonProperty]
        public List<LegacyEstimateLine> Lines { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public string CustomNote { get; set; }
        [JsonProperty]
        public int Timeslot { get; set; }
        [JsonProperty]
        public string PromiseDate { get; set; }
        [JsonProperty]
        public bool Occupied { get; set; }
        /// <summary>
        /// The setter is private, but the JsonProperty attribute still lets Json.NET fill it; other
        /// code can set it only through the constructors.
        /// </summary>
        [JsonProperty]
        public bool ApplyRecycleFee { get; private set; }
        /// <summary>
        /// Read by GetModel and copied into the model's CARecycleFee.
        /// </summary>
        [JsonProperty]
        public double RecycleFee { get; private set; }

        [JsonProperty]
        public List<LegacyAttachmentDescriptor> Attachments { get; set; }
        [JsonProperty]
        public LegacyLockInfo LockInfo { get; set; }
        #endregion
        /// <summary>
        /// Rebuilds a BidProEstimate from this JSON form and pairs it with an optional LockEntry;
        /// the header is looked up by SeqNum so that existing stored lines can be merged rather
        /// than replaced.
        /// </summary>
        public (BidProEstimate, LockEntry) GetModel()
        {
            // When no stored header exists for SeqNum, a new one is created that carries only the
            // estimate and sub numbers, and BidProEstimate is built from that.
            JeHdrWin dbHdr = JeHdrWin.Get(SeqNum);
            if (dbHdr == null)
            {
                dbHdr = new JeHdrWin();
                dbHdr.EstNum = EstimateNumber;
                dbHdr.SubNum = SubEstimateNumber;
            }
            BidProEstimate bidPro = new BidProEstimate(dbHdr, false, true);

            // Only the Delete action changes the model here, by setting DeleteEstimate; every
            // other flag leaves the model on its normal path.
            if (ActionFlag == ActionFlag.Delete)
                bidPro.DeleteEstimate = true;
            // String dates from the JSON are parsed back into the model's date type.
            bidPro.EstimateDate = Date.DateFromString(EstimateDate);
            bidPro.Store = StoreLocation;
            bidPro.CustomerSeqNum = CustomerSeqNum;
            // First and last name are joined with Customer.Format, reversing the Split done in the
            // converting constructor.
            bidPro.CustomerName = Customer.Format(CustomerFirstName, CustomerLastName);
            bidPro.CustomerAddress1 = CustomerAddress1;
            bidPro.CustomerAddress2 = CustomerAddress2;
            bidPro.CustomerCity = CustomerCity;
            bidPro.CustomerState = CustomerState;
            bidPro.CustomerZip = CustomerZip;
            bidPro.CustomerCounty = CustomerCounty;
            bidPro.ProjectName = Customer.Format(ProjectFirstName, ProjectLastName);
            bidPro.ProjectAddress1 = ProjectAddress1;
            bidPro.ProjectAddress2 = ProjectAddress2;
            bidPro.ProjectCity = ProjectCity;
            bidPro.ProjectState = ProjectState;
            bidPro.ProjectZip = ProjectZip;
            bidPro.ProjectCounty = ProjectCounty;
            bidPro.Model = Model;
            bidPro.Telephone = Telephone;
            bidPro.SalesPerson1 = SalesPerson1;
            bidPro.SalesPerson2 = SalesPerson2;
            bidPro.JobNumber = JobNumber;
            bidPro.GrossProfitSelectionFlag = GrossProfitFlag;
            bidPro.Template = IsTemplate;
            bidPro.JobSuper = JobSuper;
            bidPro.SuperPhone = SuperPhone;
            bidPro.TemplateNumber = TemplateNumber;
            bidPro.TemplateSubNumber = TemplateSubNumber;
            bidPro.CustomerFax = CustomerFax;
            bidPro.CustomerEmailAddress = CustomerEmailAddress;
            bidPro.CustomerTaxExempt = CustomerTaxExempt;
            bidPro.JobTelephone1 = Telephone;
            bidPro.CustomerTelephone2 = CustomerTelephone2;
            bidPro.JobFax = JobFax;
            bidPro.JobEmailAddress = JobEmailAddress;
            bidPro.CustomerTerms = CustomerTerms;
            // The customer-type name is mapped back to the job-type flag stored on the header.
            bidPro.JobType = JobType.GetCustomerTypeFlag(CustomerType);
            bidPro.EndDate = Date.DateFromString(EstimatedCompDate);
            bidPro.MeasureDate = Date.DateFromString(MeasureDate);
            bidPro.PONumber = PONumber;
            bidPro.CutsAllowed = CutsAllowed;
            bidPro.OrderType = OrderType;
            bidPro.ContractType = ContractType;
            bidPro.ServiceType = ServiceType;
            bidPro.AdSource = AdSource;
            bidPro.Unit = Unit;
            bidPro.PromiseDate = Date.DateFromString(PromiseDate);
            bidPro.Timeslot = Timeslot;
            bidPro.LMSID = LMSID;
            bidPro.UserLabel1 = User1;
            bidPro.UserLabel2 = User2;
            bidPro.ApplyCARecycleFee = true;
            bidPro.CARecycleFee = RecycleFee;
            bidPro.CustomerTaxStatus = TaxStatus.Tax;
            bidPro.OverheadMarginType = OverheadMarginBase.MaterialAndLabor;
            bidPro.PostedByProgram = "M";
            bidPro.OverheadMarginType = SystemConfiguration.OrderEntry.OverheadSetup;
            // The overhead margin percent and the three gross-profit percentages come from system
            // configuration, not from the values held in the JSON.
            bidPro.OverheadMarginPercent = SystemConfiguration.OrderEntry.StandardOverheadMargin;
            bidPro.GrossProfitPercent1 = SystemConfiguration.BidProSettings.GrossProfitPercentRate1;
            bidPro.GrossProfitPercent2 = SystemConfiguration.BidProSettings.GrossProfitPercentRate2;
            bidPro.GrossProfitPercent3 = SystemConfiguration.BidProSettings.GrossProfitPercentRate3;
            bidPro.GrossProfitSelectionFlag = 1;
            // DateEntered is stamped with the current date and VersionNumber comes from
            // configuration, so both reflect the moment of conversion.
            bidPro.DateEntered = Zenlavo.Model.Types.Date.Now;
            bidPro.VersionNumber = Zenlavo.Settings.SystemConfiguration.OrderEntryVersion.ToString();
            bidPro.CommisonSplitPercent = 1.0;
            // The note HTML is written back onto the model's note objects.
            bidPro.InternalNote.Html = Note;
            bidPro.CustomNote.Html = CustomNote;


            bool found = false;
            List<BidProLine> missingLines = new List<BidProLine>();
            foreach (var jsonLine in Lines)
            {
                found = false;
                foreach (var bpLine in bidPro.Lines)
                {
                    if (bpLine.SeqNum == jsonLine.SeqNum)
                    {
                        bpLine.Merge(jsonLine);
                        found = true;
                        break;
                    }
                }
                if (!found)
                    missingLines.Add(jsonLine.GetModel(bidPro));
            }
            // Unmatched lines go after all stored lines, in their JSON order.
            bidPro.Lines.AddRange(missingLines);
            // Product info is refreshed after all merges and appends so that it uses each line's
            // final price list, color and product code; this covers untouched stored lines as
            // well.
            foreach (BidProLine line in bidPro.Lines)
            {
                line.LineProductInfo = LineProductInfo.Get(line.PriceListSeqNum, line.ColorSequenceNumber, line.ProductCode);
            }

            // The lock entry is rebuilt only when the JSON carried lock details; otherwise the
            // tuple holds null.
            LockEntry lockEntry = null;
            if (LockInfo != null)
                lockEntry = LockInfo.GetModel();
            return (bidPro, lockEntry);
        }
        /// <summary>
        /// Formats as estimate number, a dot, then the sub number, for example "1234.1" when the
        /// sub number is 1.
        /// </summary>
        public override string ToString()
        {
            return this.EstimateNumber + "."+ this.SubEstimateNumber.ToString();
        }
    }
}
