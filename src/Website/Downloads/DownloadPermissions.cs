/*
 * Works out, for one customer, which software downloads they may get. The int constructor loads
 * license counts and edition flags, asks CheckSupportActive whether support is current, and reads
 * the customer's two phone numbers. The static constructor scans the private bool properties
 * tagged with SoftwareDownloadPermission and builds a map from display name to getter, plus a
 * sorted list of the names. Callers list PermissionNames and ask CheckPermisson for each name,
 * which runs the matching getter by reflection against the loaded instance. The file also holds
 * EmailNotificationEntry, a read-only row of the internal notification list, and the attribute
 * that tags the permission properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.License;
using Zenlavo.Utility;
using Newtonsoft.Json;

namespace Zenlavo.Website.Downloads
{
    /// <summary>
    /// Serialization exposes the public properties marked JsonProperty; the permission flags are
    /// private and are reached by display name through CheckPermisson instead.
    /// </summary>
    [JsonObject]
    public class DownloadPermissions
    {
        /// <summary>
        /// Describes the various fields and their default states
        /// </summary>
        private DownloadPermissions() 
        {
            // Every count starts at zero and every flag at false, except _isSql, which starts
            // true. The int constructor overwrites all of these fields, so in practice only the
            // empty Telephone values survive, and only when no Customer row is found.
            _customerSeqNum = 0;
            _glAccountLength = 0;
            _zenlavoLicenseCount=0;
            _bidProLicenseCount=0;
            _scheduleProLicenseCount=0;
            _ihoeLicenseCount=0;
            _measureLicenseCount=0;
            _designCenterLicenseCount=0;
            _nhmsLicenseCount=0;
            _cmmLicenseCount=0;
            _ccaImporterLicenseCount=0;
            _contractPricingLicenseCount=0;
            _propertyConnectLicenseCount=0;
            _salesProMobileLicenseCount=0;
            _opsConnectLicenseCount=0;
            _batchInvoiceAllocationLicenseCount=0;
            _productImportExportLicenseCount=0;
            _customerImportExportLicenseCount=0;
            _measureMobileApiLicenseCount=0;
            _webApiLicenseCount=0;
            _pricingTaggingLicenseCount=0;
            _inventoryMoveLicenseCount=0;
            _isErrm = false;
            _isColorCrossOver = false;
            _isStoreSpecificProducts = false;
            _installerProMobileLicenseCount=0;
            _isSql = true;
            _isSupportActive = false;
            _isCCA = false;
            _isAbbey = false;
            _isFloorClub = false;
            _isFloorsToGo = false;
            this.Telephone1 = "";
            this.Telephone2 = "";
        }

        /// <summary>
        /// Finalizes the instance with data from the Customer and Licenses tables.
        /// </summary>
        /// <param name="customerSeqNum"></param>
        public DownloadPermissions(int customerSeqNum)
            : this()
        {
            // LicenseCounts.Get supplies every count and edition flag below. The support check and
            // the telephone lookup each go to the Customer table separately, so one construction
            // runs two queries of its own besides whatever Get does.
            LicenseCounts license = LicenseCounts.Get(customerSeqNum);

            _customerSeqNum = customerSeqNum;
            _glAccountLength = Utilities.ConvertType<int>(license.GLAccountLength, 4);
            _zenlavoLicenseCount = license.ZenlavoCount;
            _bidProLicenseCount = license.BidProCount;
            _scheduleProLicenseCount = license.ScheduleProCount;
            _ihoeLicenseCount = license.InHomeSolutionCount;
            _measureLicenseCount = license.MeasureCount;
            _designCenterLicenseCount = license.NhmsDesignCentersCount;
            _nhmsLicenseCount = license.NhmsCount;
            _cmmLicenseCount = license.CMMCount;
            _ccaImporterLicenseCount = license.GatewayCount;
            _contractPricingLicenseCount = license.ContractPricingCount;
            _propertyConnectLicenseCount = license.PropertyConnectCount;
            _salesProMobileLicenseCount = license.SalesProMobileCount;
            _opsConnectLicenseCount = license.OpsConnectCount;
            _batchInvoiceAllocationLicenseCount = license.BatchInvAllocationCount;
            _productImportExportLicenseCount = license.ProductImpExpCount;
            _customerImportExportLicenseCount = license.CustomerImpExpCount;
            _measureMobileApiLicenseCount = license.MeasureMobileApi;
            _webApiLicenseCount = license.WebApi;
            _pricingTaggingLicenseCount = license.PricingAndTagging;
            _inventoryMoveLicenseCount = license.InventoryMove;
            // Errm, ColorCrossOver and StoreSpecificProducts arrive as numbers and are kept only
            // as yes/no: any positive value becomes true, and zero or a negative value becomes
            // false.
            _isErrm = license.Errm > 0;
            _isColorCrossOver = license.ColorCrossOver > 0;
            _isStoreSpecificProducts = license.StoreSpecificProducts > 0;
            _installerProMobileLicenseCount = license.InstallerProMobile;
            _isSql = license.SQL;
            // An empty ignore list means no customer skips the status and renewal test here. Any
            // failure inside the check yields false, which turns off every flag that requires
            // active support.
            _isSupportActive = CheckSupportActive(customerSeqNum, new List<int>());
            _isCCA = license.CCA;
            _isAbbey = license.Abbey;
            _isFloorsToGo = license.FloorsToGo;
            _isFloorClub = license.FloorClub;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Telephone1],[Telephone2] FROM [dbo].[Customer] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                cmd.AddWithValue("@SeqNum", customerSeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    // If no Customer row matches, both telephone values keep the empty strings set
                    // by the private constructor.
                    if (rs.Read())
                    {
                        // GetString throws on a NULL column and this constructor has no catch, so
                        // a NULL phone number makes the whole construction throw.
                        Telephone1 = rs.GetString(0);
                        Telephone2 = rs.GetString(1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a list of software names in alphabetical order that have a SoftwareDownloadPermission attribute
        /// </summary>
        static DownloadPermissions()
        {
            // Runs once before the type is first used. Only non-public instance properties are
            // scanned, so a permission flag must stay non-public to be found; its getter is
            // fetched with nonPublic set to true for the same reason.
            _methods = new Dictionary<string, MethodInfo>();
            foreach (PropertyInfo property in typeof(DownloadPermissions).GetProperties(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // A property whose attribute can't be read, or whose display name is already in
                // the map (Dictionary.Add throws on a duplicate key), is skipped silently. With
                // two properties sharing a name, only one of them ends up reachable.
                try 
                {
                    object[] attributes = property.GetCustomAttributes(typeof(SoftwareDownloadPermissionAttribute), false);
                    if (attributes.Length == 1)
                    {
                        _methods.Add(((SoftwareDownloadPermissionAttribute)attributes[0]).DisplayName, property.GetGetMethod(true));
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }
            _permissionNames = new List<string>();
            foreach (KeyValuePair<string,MethodInfo> pair in _methods)
            {
                _permissionNames.Add(pair.Key);
            }
            // Sorted with the default string comparer, so PermissionNames is alphabetical
            // regardless of declaration order; the map itself keeps no order.
            _permissionNames.Sort();
        }

        [JsonProperty]
        public int CustomerSeqNum
        {
            get { return _customerSeqNum; }
        }

        [JsonProperty]
        public int ZenlavoLicenseCount
        {
            get { return _zenlavoLicenseCount; }
        }

        [JsonProperty]
        public bool IsSupportActive
        {
            get { return _isSupportActive; }
        }

        [JsonProperty]
        public string Telephone1 { get; private set; }

        [JsonProperty]
        public string Telephone2 { get; private set; }

        #region Javascript Permission Accessors

        /// <summary>
        /// Permission for Zenlavo SQL. 
        /// </summary>
        [JsonIgnore]
        [SoftwareDownloadPermission("Zenlavo Core SQL")]
        private bool ZenlavoSqlLicenseFlag
        {
            // Most flags below follow the same pattern: support must be active, the customer must
            // be on the SQL edition, and the product's count must be positive. For example, active
            // support on SQL with a count of 3 gives true, and a count of 0 gives false.
            get { return _isSupportActive && _isSql && _zenlavoLicenseCount > 0; }
        }

        /// <summary>
        /// Permission for Zenlavo Pervasive. 
        /// </summary>
        [JsonIgnore]
        [SoftwareDownloadPermission("Zenlavo Core Pervasive")]
        private bool ZenlavoPervasiveLicenseFlag
        {
            // This is the opposite edition test from the SQL flag above. For a given customer at
            // most one of the two Zenlavo Core entries can be true.
            get { return _isSupportActive && !_isSql && _zenlavoLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Bid Pro")]
        private bool BidProLicenseFlag
        {
            get { return _isSupportActive && _isSql && _bidProLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Schedule Pro")]
        private bool ScheduleProLicenseFlag
        {
            get { return _isSupportActive && _isSql && _scheduleProLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("IHOE")]
        private bool IhoeLicenseFlag
        {
            get { return _isSupportActive && _isSql && _ihoeLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Measure Desktop")]
        private bool MeasureLicenseFlag
        {
            // Unlike the others, Measure Desktop ignores support status and edition. Any positive
            // measure count grants it, even with lapsed support or a Pervasive install.
            get { return _measureLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("NHMS")]
        private bool NhmsLicenseFlag
        {
            get { return _isSupportActive && _isSql && _nhmsLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Contract Pricing")]
        private bool ContractPricingLicenseFlag
        {
            get { return _isSupportActive && _isSql && _contractPricingLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Property Connect")]
        private bool PropertyConnectLicenseFlag
        {
            get { return _isSupportActive && _isSql && _propertyConnectLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Sales Pro Mobile")]
        private bool SalesProMobileLicenseFlag
        {
            get { return _isSupportActive && _isSql && _salesProMobileLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Ops Connect")]
        private bool OpsConnectLicenseFlag
        {
            get { return _isSupportActive && _isSql && _opsConnectLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Batch Invoice")]
        private bool BatchInvoiceAllocationLicenseFlag
        {
            get { return _isSupportActive && _isSql && _batchInvoiceAllocationLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Product Import/Export")]
        private bool ProductImportExportLicenseFlag
        {
            get { return _isSupportActive && _isSql && _productImportExportLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Customer Import/Export")]
        private bool CustomerImportExportLicenseFlag
        {
            get { return _isSupportActive && _isSql && _customerImportExportLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Measure Mobile API")]
        private bool MeasureMobileApiLicenseFlag
        {
            get { return _isSupportActive && _isSql && _measureMobileApiLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Web API")]
        private bool WebApiLicenseFlag
        {
            get { return _isSupportActive && _isSql && _webApiLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Inventory Move")]
        private bool InventoryMoveLicenseFlag
        {
            get { return _isSupportActive && _isSql && _inventoryMoveLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Zenlavo Employee Files")]
        private bool InternalSupportFlag
        {
            // Fixed at false, so "Zenlavo Employee Files" appears in PermissionNames, but
            // CheckPermisson never grants it through this class.
            get { return false; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Abbey Assistant SQL")]
        private bool AbbeyAssistantSqlFlag
        {
            // Abbey, Floor Club and Floors To Go each come as a SQL/Pervasive pair that tests
            // _isSql and its negation, so for one customer at most one entry of each pair is true.
            // These pairs use only the membership flag and no license count.
            get { return _isSupportActive && _isSql && _isAbbey; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Abbey Assistant Pervasive")]
        private bool AbbeyAssistantPervasiveFlag
        {
            get { return _isSupportActive && !_isSql && _isAbbey; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Floor Club Assistant SQL")]
        private bool FloorClubAssistantSqlFlag
        {
            get { return _isSupportActive && _isSql && _isFloorClub; }
        }

        [SoftwareDownloadPermission("Floor Club Assistant Pervasive")]
        private bool FloorClubAssistantPervasiveFlag
        {
            get { return _isSupportActive && !_isSql && _isFloorClub; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Floors To Go Assistant SQL")]
        private bool FloorsToGoAssistantSqlFlag
        {
            get { return _isSupportActive && _isSql && _isFloorsToGo; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Floors To Go Assistant Pervasive")]
        private bool FloorsToGoAssistantPervasiveFlag
        {
            get { return _isSupportActive && !_isSql && _isFloorsToGo; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("CCA Gateway Importer")]
        private bool CcaImporterLicenseFlag
        {
            // The two CCA entries need the CCA flag as well as their own count; CCA Gateway
            // Importer reads the Gateway count taken from LicenseCounts.
            get { return _isSupportActive && _isSql && _isCCA && _ccaImporterLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("CCA Pricing & Tagging")]
        private bool PricingTaggingLicenseFlag
        {
            get { return _isSupportActive && _isSql && _isCCA && _pricingTaggingLicenseCount > 0; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Revelation XE")]
        private bool RevelationXEFlag
        {
            // Revelation XE has no count of its own: active support on SQL plus the CCA flag is
            // enough.
            get { return _isSupportActive && _isSql && _isCCA; }
        }

        [JsonIgnore]
        [SoftwareDownloadPermission("Installer Time Tracker")]
        private bool InstallerTimeTrackerFlag
        {
            // Installer Time Tracker is keyed to the Installer Pro Mobile count.
            get { return _isSupportActive && _isSql && _installerProMobileLicenseCount > 0; }
        }

        #endregion //Javascript Permission Accessors

        /// <summary>
        /// Reports whether a customer's support is current: the status byte must be above zero and
        /// the renewal date must pass HasValidRenewalDate. A customer whose resolved number appears
        /// in ignoreCheck passes without either test. No matching row, a NULL column, a Status that
        /// isn't a tinyint (GetByte throws) or any database error all give false.
        /// </summary>
        public static bool CheckSupportActive(int customerNumber, List<int> ignoreCheck)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The CASE replaces SeqNum with ReferringMember when that is non-zero, so the
                    // ignore list is matched against the referring member. For example, customer
                    // 120 referred by 45 passes when ignoreCheck holds 45, even though 120 is
                    // absent from it. Status and RenewalDate still come from the customer's own
                    // row.
                    cmd.CommandText = "SELECT [Status],[RenewalDate],[SeqNum]=CASE " +
                                        "   WHEN [ReferringMember]=0 THEN [SeqNum] " +
                                        "   ELSE [ReferringMember] END FROM [dbo].[Customer] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SeqNum", customerNumber);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            int actualCustomerNumber = rs.GetInt32(2);
                            if (ignoreCheck != null && ignoreCheck != null && ignoreCheck.Contains(actualCustomerNumber))
                            {
                                result = true;
                            }
                            else
                            {
                                result = (rs.GetByte(0) > 0 && DownloadPermissions.HasValidRenewalDate(rs.GetString(1)));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Allows a 45-day grace period after renewal. A renewal that lapsed 44 days ago passes,
        /// one that lapsed 46 days ago fails, and any future date passes. Null or empty input, or
        /// any exception while parsing or comparing, gives false.
        /// </summary>
        public static bool HasValidRenewalDate(string zenlavoDate)
        {
            bool result = false;
            try
            {
                if (zenlavoDate != null && zenlavoDate.Length > 0)
                {
                    Date renewalDate = new Date(zenlavoDate);
                    Date earliest = Date.Now.AddDays(-45.0);
                    result = (renewalDate >= earliest);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the shared static list itself, built once by the static constructor, so callers
        /// should treat it as read-only.
        /// </summary>
        public static List<string> PermissionNames
        {
            get { return DownloadPermissions._permissionNames; }
        }

        /// <summary>
        /// Looks the display name up in the reflection map with an exact, case-sensitive match and
        /// invokes the private getter on this instance. Unknown names, and any exception from the
        /// invoke or the cast, give false, so a mistyped name looks the same as a denied
        /// permission.
        /// </summary>
        public bool CheckPermisson(string key)
        {
            bool result = false;
            try
            {
                if (_methods.ContainsKey(key))
                {
                    result = (bool)_methods[key].Invoke(this, null);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public override string ToString()
        {
            return _customerSeqNum.ToString();
        }

        /// <summary>
        /// Equality and the hash use only the customer number, so two instances loaded for the same
        /// customer at different times compare equal even if their counts differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is DownloadPermissions &&
                    ((DownloadPermissions)obj).CustomerSeqNum == _customerSeqNum);
        }

        public override int GetHashCode()
        {
            return _customerSeqNum.GetHashCode();
        }

        #region DownloadPermissions Fields

        /// <summary>
        /// Keyed by attribute display name, with the private getters as values. Filled once in the
        /// static constructor and shared by all instances.
        /// </summary>
        private static Dictionary<string, MethodInfo> _methods;
        private static List<string> _permissionNames;

        private int _customerSeqNum;
        private int _glAccountLength;
        private int _zenlavoLicenseCount;
        private int _bidProLicenseCount;
        private int _scheduleProLicenseCount;
        private int _ihoeLicenseCount;
        private int _measureLicenseCount;
        private int _designCenterLicenseCount;
        private int _nhmsLicenseCount;
        private int _cmmLicenseCount;
        private int _ccaImporterLicenseCount;
        private int _contractPricingLicenseCount;
        private int _propertyConnectLicenseCount;
        private int _salesProMobileLicenseCount;
        private int _opsConnectLicenseCount;
        private int _batchInvoiceAllocationLicenseCount;
        private int _productImportExportLicenseCount;
        private int _customerImportExportLicenseCount;
        private int _measureMobileApiLicenseCount;
        private int _webApiLicenseCount;
        private int _pricingTaggingLicenseCount;
        private int _inventoryMoveLicenseCount;
        private bool _isErrm;
        private bool _isColorCrossOver;
        private bool _isStoreSpecificProducts;
        private int _installerProMobileLicenseCount;
        private bool _isSql;
        private bool _isSupportActive;
        private bool _isCCA;
        private bool _isAbbey;
        private bool _isFloorClub;
        private bool _isFloorsToGo;

        #endregion //DownloadPermissions Fields
    }

    /// <summary>
    /// One row of the internal notification list, joined to its customer's name. The constructor is
    /// private, so instances come from GetNotificationList.
    /// </summary>
    public class EmailNotificationEntry
    {
        /// <summary>
        /// Reads columns by position, so it depends on the SELECT in GetNotificationList returning
        /// SeqNum, Customer, Email and customer name in that order. A NULL Email or name makes
        /// GetString throw.
        /// </summary>
        private EmailNotificationEntry(SqlDataReader rs)
        {
            _seqNum = rs.GetInt32(0);
            _customer = rs.GetInt32(1);
            _email = rs.GetString(2);
            _name = rs.GetString(3);
        }
        public int SeqNum
        {
            get { return _seqNum; }
        }

        public int Customer
        {
            get { return _customer; }
        }

        public string Email
        {
            get { return _email; }
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _email;
        }

        public override bool Equals(object obj)
        {
            // Identity is the notification row's SeqNum alone; two entries with the same email but
            // different rows are not equal.
            return (obj != null && obj is EmailNotificationEntry && ((EmailNotificationEntry)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        /// <summary>
        /// Any failure, including one part-way through reading, throws away the rows already read
        /// and returns an empty list. Callers therefore can't tell an error from an empty
        /// notification list.
        /// </summary>
        public static List<EmailNotificationEntry> GetNotificationList()
        {
            List<EmailNotificationEntry> result = new List<EmailNotificationEntry>();
            try
            {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The inner join leaves out notification rows whose Customer has no matching
                    // Customer record.
                    cmd.CommandText = "SELECT N.[SeqNum],N.[Customer],N.[Email],C.[Cust_Name] " +
                                        "FROM [dbo].[Internal_NotificationList] N WITH(NOLOCK) " +
                                        "JOIN [dbo].[Customer] C WITH(NOLOCK) ON N.[Customer]=C.[SeqNum]";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new EmailNotificationEntry(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = new List<EmailNotificationEntry>();
            }
            return result;
        }
        #region EmailNotificationEntry Fields

        private int _seqNum;
        private int _customer;
        private string _email;
        private string _name;
        #endregion EmailNotificationEntry Fields

    }

    /// <summary>
    /// Custom attribute to mark the various properties in the DownloadPermissions class as software download
    /// permissions.  The display name is the lookup key (case sensitive.)  This custom attribute is read only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SoftwareDownloadPermissionAttribute : Attribute
    {
        public SoftwareDownloadPermissionAttribute(string displayName)
        {
            _displayName = displayName;
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        #region SoftwareDownloadPermissionAttribute Fields

        private string _displayName;
        #endregion SoftwareDownloadPermissionAttribute Fields

        public override string ToString()
        {
            return _displayName;
        }
    }
}
