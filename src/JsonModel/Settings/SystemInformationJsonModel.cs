/*
 * Carries system-wide settings, licence details and feature flags as one flat JSON object.
 * Json.NET creates it through the private parameterless constructor, which gives every property an
 * empty string, zero, false or a new Date, Time or Version. Json.NET then sets whichever
 * properties the JSON contains. Server code builds it from a SystemInformation through the public
 * constructor, which runs those same defaults first and then copies each value across. Only the
 * store telephone is transformed, through Customer.UnFormatTelephone. Every property has a public
 * setter, so values can be changed after either path.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Settings;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.Settings
{
    /// <summary>
    /// JsonObject uses opt-out member serialization by default, so public properties are included
    /// even without their own JsonProperty attribute.
    /// </summary>
    [JsonObject]
    public class SystemInformationJsonModel
    {
        /// <summary>
        /// Marked as the JSON constructor so deserialization starts from these defaults. A property
        /// missing from the JSON keeps its default instead of being left null.
        /// </summary>
        [JsonConstructor]
        private SystemInformationJsonModel()
        {
            // String properties start as empty strings rather than null.
            Username = "";
            Country = "";
            Units = "";
            IsEnglishDate = false;
            UserSolraTecStatus = "";
            IsBuyingGroup = false;
            BuyingGroupDescription = "";
            LastCGRollNumber = "";
            // The close dates get fresh Date instances, so neither is null before a value is
            // copied or read.
            LastJournalCloseDate = new Date();
            LastGLCloseDate = new Date();
            // Numeric codes and counts start at zero.
            AccountCodeLength = 0;
            ZENLAVOCustomerNumber = 0;
            IsStoreByNumber = false;
            IsStoreSpecificProducts = false;
            IsERRM = false;
            IsIntegrateInventory = false;
            IsIntegrateProviderEarnings = false;
            IsPOIntegration = false;
            AllowAbandoningPayables = false;
            StoreName = "";
            StoreAddress1 = "";
            StoreAddress2 = "";
            StoreAddress3 = "";
            StoreTelephone = "";
            AllowedUsers = 0;
            CurrentUsers = 0;
            ZENLAVOLicenseType = "";
            ZENLAVOLicenseStatus = "";
            CompanyName = "";
            StoreCodes = 0;

            // Add-on flags default to false, with zero user counts and empty licence types, in the
            // same order as the properties below.
            HasBidPro = false;
            BidProUserCount = 0;
            BidProLicenseType = "";
            HasProjectManager = false;
            ProjectManagerUserCount = 0;
            ProjectManagerLicenseType = "";
            HasSchedulePro = false;
            ScheduleProUserCount = 0;
            ScheduleProLicenseType = "";
            HasNHMS = false;
            NHMSUserCount = 0;
            HasBatchInventoryAllocation = false;
            HasBatchJobCosting = false;
            HasBusinessInsights = false;
            HasColorCrossover = false;
            HasContractPricing = false;
            HasCustomerImportExport = false;
            HasDirectDeposit = false;
            HasECommerce = false;
            HasEnterpriseManager = false;
            HasGateway = false;
            HasHyperPay = false;
            HasInventoryMove = false;
            HasPIE = false;
            HasPricingAndTagging = false;
            HasProductImportExport = false;
            Has2020Integration = false;

            // Custom tag flags, the picking-ticket filename, directories and version values get
            // their empty or new defaults here.
            HasCustomRollInventoryTag = false;
            HasCustomItemInventoryTag = false;
            HasCustomPurchaseOrderTag = false;
            HasCustomProductTag = false;
            HasSpecialPickingTicket = false;
            SpecialPickingTicketFilename = "";
            ZENLAVODirectory = "";
            AttachmentDirectory = "";
            EDIDirectory = "";
            DatabaseRevision = 0;
            VersionNumber = new Version();
            VersionDate = new Date();
            VersionTime = new Time();

            // Mobile and connector flags default to false, and the one mobile user count defaults
            // to zero.
            HasSalesProMobile = false;
            SalesProMobileUserCount = 0;
            HasInstallerProMobile = false;
            HasMeasureMobile = false;
            HasOPSConnect = false;
            HasProperyConnect = false;
            HasWebAPI = false;
        }

        /// <summary>
        /// A null SystemInformation leaves the object with the defaults from the private
        /// constructor, because this() runs before the null check.
        /// </summary>
        public SystemInformationJsonModel(SystemInformation s)
            : this()
        {
            if (s != null)
            {
                // Values are copied as they are, so a null string on the source replaces the
                // empty-string default with null.
                Username = s.Username;
                Country = s.Country;
                Units = s.Units;
                IsEnglishDate = s.IsEnglishDate;
                UserSolraTecStatus = s.UserSolraTecStatus;
                IsBuyingGroup = s.IsBuyingGroup;
                BuyingGroupDescription = s.BuyingGroupDescription;
                LastCGRollNumber = s.LastCGRollNumber;
                // The close dates are taken straight from the source; their JSON form is decided
                // later by ZenlavoDateConverter when the model is serialized.
                LastJournalCloseDate = s.LastJournalCloseDate;
                LastGLCloseDate = s.LastGLCloseDate;
                AccountCodeLength = s.AccountCodeLength;
                ZENLAVOCustomerNumber = s.ZENLAVOCustomerNumber;
                IsStoreByNumber = s.IsStoreByNumber;
                IsStoreSpecificProducts = s.IsStoreSpecificProducts;
                IsERRM = s.IsERRM;
                IsIntegrateInventory = s.IsIntegrateInventory;
                IsIntegrateProviderEarnings = s.IsIntegrateProviderEarnings;
                IsPOIntegration = s.IsPOIntegration;
                AllowAbandoningPayables = s.AllowAbandoningPayables;
                StoreName = s.StoreName;
                StoreAddress1 = s.StoreAddress1;
                StoreAddress2 = s.StoreAddress2;
                StoreAddress3 = s.StoreAddress3;
                // This is the only value transformed on the way in; every other property is copied
                // unchanged.
                StoreTelephone = Model.Common.Customer.UnFormatTelephone(s.StoreTelephone);
                AllowedUsers = s.AllowedUsers;
                CurrentUsers = s.CurrentUsers;
                ZENLAVOLicenseType = s.ZENLAVOLicenseType;
                ZENLAVOLicenseStatus = s.ZENLAVOLicenseStatus;
                CompanyName = s.CompanyName;
                StoreCodes = s.StoreCodes;
                HasBidPro = s.HasBidPro;
                BidProUserCount = s.BidProUserCount;
                BidProLicenseType = s.BidProLicenseType;
                HasProjectManager = s.HasProjectManager;
                ProjectManagerUserCount = s.ProjectManagerUserCount;
                ProjectManagerLicenseType = s.ProjectManagerLicenseType;
                HasSchedulePro = s.HasSchedulePro;
                ScheduleProUserCount = s.ScheduleProUserCount;
                ScheduleProLicenseType = s.ScheduleProLicenseType;
                HasNHMS = s.HasNHMS;
                NHMSUserCount = s.NHMSUserCount;
                HasBatchInventoryAllocation = s.HasBatchInventoryAllocation;
                HasBatchJobCosting = s.HasBatchJobCosting;
                HasBusinessInsights = s.HasBusinessInsights;
                HasColorCrossover = s.HasColorCrossover;
                HasContractPricing = s.HasContractPricing;
                HasCustomerImportExport = s.HasCustomerImportExport;
                HasDirectDeposit = s.HasDirectDeposit;
                HasECommerce = s.HasECommerce;
                HasEnterpriseManager = s.HasEnterpriseManager;
                HasGateway = s.HasGateway;
                HasHyperPay = s.HasHyperPay;
                HasInventoryMove = s.HasInventoryMove;
                HasPIE = s.HasPIE;
                HasPricingAndTagging = s.HasPricingAndTagging;
                HasProductImportExport = s.HasProductImportExport;
                Has2020Integration = s.Has2020Integration;

                HasCustomRollInventoryTag = s.HasCustomRollInventoryTag;
                HasCustomItemInventoryTag = s.HasCustomItemInventoryTag;
                HasCustomPurchaseOrderTag = s.HasCustomPurchaseOrderTag;
                HasCustomProductTag = s.HasCustomProductTag;
                HasSpecialPickingTicket = s.HasSpecialPickingTicket;
                SpecialPickingTicketFilename = s.SpecialPickingTicketFilename;
                ZENLAVODirectory = s.ZENLAVODirectory;
                AttachmentDirectory = s.AttachmentDirectory;
                EDIDirectory = s.EDIDirectory;
                DatabaseRevision = s.DatabaseRevision;
                VersionNumber = s.VersionNumber;
                VersionDate = s.VersionDate;
                VersionTime = s.VersionTime;

                HasSalesProMobile = s.HasSalesProMobile;
                SalesProMobileUserCount = s.SalesProMobileUserCount;
                HasInstallerProMobile = s.HasInstallerProMobile;
                HasMeasureMobile = s.HasMeasureMobile;
                HasOPSConnect = s.HasOPSConnect;
                HasProperyConnect = s.HasProperyConnect;
                HasWebAPI = s.HasWebAPI;
            }
        }

        #region Properties
        /// <summary>
        /// Public getters and setters let Json.NET write each property during deserialization and
        /// let callers change values after construction.
        /// </summary>
        [JsonProperty]
        public string Username { get; set; }

        [JsonProperty]
        public string Country { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public bool IsEnglishDate { get; set; }

        [JsonProperty]
        public string UserSolraTecStatus { get; set; }

        [JsonProperty]
        public bool IsBuyingGroup { get; set; }

        [JsonProperty]
        public string BuyingGroupDescription { get; set; }

        [JsonProperty]
        public string LastCGRollNumber { get; set; }

        /// <summary>
        /// Both close dates go through ZenlavoDateConverter, while VersionDate below uses default
        /// serialization.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastJournalCloseDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastGLCloseDate { get; set; }

        [JsonProperty]
        public int AccountCodeLength { get; set; }

        [JsonProperty]
        public int ZENLAVOCustomerNumber { get; set; }

        [JsonProperty]
        public bool IsStoreByNumber { get; set; }

        [JsonProperty]
        public bool IsStoreSpecificProducts { get; set; }

        [JsonProperty]
        public bool IsERRM { get; set; }

        [JsonProperty]
        public bool IsIntegrateInventory { get; set; }

        [JsonProperty]
        public bool IsIntegrateProviderEarnings { get; set; }

        [JsonProperty]
        public bool IsPOIntegration { get; set; }

        [JsonProperty]
        public bool AllowAbandoningPayables { get; set; }

        [JsonProperty]
        public string StoreName { get; set; }

        [JsonProperty]
        public string StoreAddress1 { get; set; }

        [JsonProperty]
        public string StoreAddress2 { get; set; }

        [JsonProperty]
        public string StoreAddress3 { get; set; }

        [JsonProperty]
        public string StoreTelephone { get; set; }

        /// <summary>
        /// AllowedUsers and CurrentUsers are independent counts taken from the source; nothing here
        /// checks one against the other.
        /// </summary>
        [JsonProperty]
        public int AllowedUsers { get; set; }

        [JsonProperty]
        public int CurrentUsers { get; set; }

        [JsonProperty]
        public string ZENLAVOLicenseType { get; set; }

        [JsonProperty]
        public string ZENLAVOLicenseStatus { get; set; }

        [JsonProperty]
        public string CompanyName { get; set; }

        [JsonProperty]
        public int StoreCodes { get; set; }

        /// <summary>
        /// Each licensed add-on has a Has flag, followed by its user count and, for some, a licence
        /// type. The counts are not tied to the flag, so a false flag with a nonzero count passes
        /// through unchanged.
        /// </summary>
        [JsonProperty]
        public bool HasBidPro { get; set; }

        [JsonProperty]
        public int BidProUserCount { get; set; }

        [JsonProperty]
        public string BidProLicenseType { get; set; }

        [JsonProperty]
        public bool HasProjectManager { get; set; }

        [JsonProperty]
        public int ProjectManagerUserCount { get; set; }

        [JsonProperty]
        public string ProjectManagerLicenseType { get; set; }

        [JsonProperty]
        public bool HasSchedulePro { get; set; }

        [JsonProperty]
        public int ScheduleProUserCount { get; set; }

        [JsonProperty]
        public string ScheduleProLicenseType { get; set; }

        /// <summary>
        /// NHMS has a user count but no licence type.
        /// </summary>
        [JsonProperty]
        public bool HasNHMS { get; set; }

        [JsonProperty]
        public int NHMSUserCount { get; set; }

        /// <summary>
        /// These are plain on/off feature flags with no count or licence type.
        /// </summary>
        [JsonProperty]
        public bool HasBatchInventoryAllocation { get; set; }

        [JsonProperty]
        public bool HasBatchJobCosting { get; set; }

        [JsonProperty]
        public bool HasBusinessInsights { get; set; }

        [JsonProperty]
        public bool HasColorCrossover { get; set; }

        [JsonProperty]
        public bool HasContractPricing { get; set; }

        [JsonProperty]
        public bool HasCustomerImportExport { get; set; }

        [JsonProperty]
        public bool HasDirectDeposit { get; set; }

        [JsonProperty]
        public bool HasECommerce { get; set; }

        [JsonProperty]
        public bool HasEnterpriseManager { get; set; }

        [JsonProperty]
        public bool HasGateway { get; set; }

        [JsonProperty]
        public bool HasHyperPay { get; set; }

        [JsonProperty]
        public bool HasInventoryMove { get; set; }

        [JsonProperty]
        public bool HasPIE { get; set; }

        [JsonProperty]
        public bool HasPricingAndTagging { get; set; }

        [JsonProperty]
        public bool HasProductImportExport { get; set; }

        [JsonProperty]
        public bool Has2020Integration { get; set; }

        /// <summary>
        /// SpecialPickingTicketFilename is carried whether or not HasSpecialPickingTicket is set.
        /// </summary>
        [JsonProperty]
        public bool HasCustomRollInventoryTag { get; set; }

        [JsonProperty]
        public bool HasCustomItemInventoryTag { get; set; }

        [JsonProperty]
        public bool HasCustomPurchaseOrderTag { get; set; }

        [JsonProperty]
        public bool HasCustomProductTag { get; set; }

        [JsonProperty]
        public bool HasSpecialPickingTicket { get; set; }

        [JsonProperty]
        public string SpecialPickingTicketFilename { get; set; }

        /// <summary>
        /// Directory paths are passed through as given, with no trimming or checking.
        /// </summary>
        [JsonProperty]
        public string ZENLAVODirectory { get; set; }

        [JsonProperty]
        public string AttachmentDirectory { get; set; }

        [JsonProperty]
        public string EDIDirectory { get; set; }

        [JsonProperty]
        public int DatabaseRevision { get; set; }

        [JsonProperty]
        public Version VersionNumber { get; set; }

        [JsonProperty]
        public Date VersionDate { get; set; }

        /// <summary>
        /// Like VersionDate, VersionTime has no converter attribute, so its JSON shape is whatever
        /// Json.NET produces for the Time type by default.
        /// </summary>
        [JsonProperty]
        public Time VersionTime { get; set; }

        /// <summary>
        /// Of the mobile and connector entries, only SalesProMobile carries a user count.
        /// </summary>
        [JsonProperty]
        public bool HasSalesProMobile { get; set; }

        [JsonProperty]
        public int SalesProMobileUserCount { get; set; }

        [JsonProperty]
        public bool HasInstallerProMobile { get; set; }

        [JsonProperty]
        public bool HasMeasureMobile { get; set; }

        [JsonProperty]
        public bool HasOPSConnect { get; set; }

        /// <summary>
        /// Each property name is used as its JSON key, as everywhere in this model, so renaming any
        /// property changes the serialized output.
        /// </summary>
        [JsonProperty]
        public bool HasProperyConnect { get; set; }

        [JsonProperty]
        public bool HasWebAPI { get; set; }

        #endregion
    }
}
