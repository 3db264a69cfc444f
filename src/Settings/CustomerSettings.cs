/*
 * Exposes customer-related configuration values as properties. Each value is read on first access
 * through the inherited Get or GetPosConfig lookups and cached in a nullable private field. Null
 * in a cache field means "not loaded yet", and Reset puts every cache field back to null so the
 * next read goes to storage again. The GetMainLabel, GetBranchLabel and GetStandaloneLabel methods
 * skip this instance's cache. They read the label from a SystemConfiguration's CustomerSettings
 * instead, falling back to DbLogon.SystemConfiguration.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using System.Data.SqlClient;

namespace Zenlavo.Settings
{
    public class CustomerSettings : AbstractSettings
    {
        #region Constructors

        internal CustomerSettings(string Username)
            : base(Username)
        {
            // The field initializers already leave every cache null, so calling Reset here only
            // keeps construction and later resets in the same state.
            Reset();
        }

        #endregion

        #region Reset Function

        /// <summary>
        /// Any new cache field needs a line here, or its first loaded value stays in place and
        /// later reads never see changes in storage.
        /// </summary>
        public override void Reset()
        {
            _importCustomerType = null;
            _mainLabel = null;
            _branchLabel = null;
            _standaloneLabel = null;
            _phonePrompt1 = null;
            _phonePrompt2 = null;
            _phonePrompt3 = null;
            _phonePrompt4 = null;
            _phonePrompt5 = null;
            _phoneExt = null;
            _customerNameExport = null;
            _customerContactType = null;
            _filterProspects = null;
        }

        #endregion

        #region Customer Setting Properties

        public bool FilterProspects
        {
            get
            {
                // The getter and setter use the same key spelling, "FilterPropsects", so changing
                // one without the other would split reads and writes across two keys. The bool
                // cast cannot throw, because the assignment stores a non-null bool.
                return
                    (bool)(_filterProspects
                    ?? (_filterProspects = Get<bool>("BCOE", "Customer", "FilterPropsects", false, false)));
            }
            set
            {
                // The cache is updated only when Set returns true, so a failed write leaves the
                // value that was already loaded (or null, which forces a fresh load).
                if (Set(BCOE, "Customer", "FilterPropsects", value))
                    _filterProspects = value;
            }
        }
        public bool ImportCustomerType
        {
            get
            {
                // There is no setter, so the returned value changes only when storage changes and
                // Reset is called.
                return (bool)(_importCustomerType
                ?? (_importCustomerType = GetPosConfig<bool>(PosEqu.ImportCustomerType, false, false)));
            }
        }

        public string MainLabel
        {
            get
            {
                // For the string properties, a null result from Get leaves the cache null, so each
                // read repeats the lookup until a non-null value comes back.
                return _mainLabel
                ?? (_mainLabel = Get<string>(POSCONFIG, POSCONFIG, "95.1", "Main", false));

            }
        }
        /// <summary>
        /// This instance is not used: a null argument becomes DbLogon.SystemConfiguration, and the
        /// label comes from that configuration's CustomerSettings, whose cache may have been loaded
        /// at a different time.
        /// </summary>
        public string GetStandaloneLabel(SystemConfiguration systemConfiguration)
        {
            if (systemConfiguration == null)
                systemConfiguration = DbLogon.SystemConfiguration;
            return systemConfiguration.CustomerSettings.StandaloneLabel;
        }

        public string BranchLabel
        {
            get
            {
                return _branchLabel
                    ?? (_branchLabel = Get<string>(POSCONFIG, POSCONFIG, "95.2", "Branch", false)); ;
            }
        }
        public string StandaloneLabel
        {
            get
            {
                return _standaloneLabel
                ?? (_standaloneLabel = Get<string>(POSCONFIG, POSCONFIG, "95.3", "Standalone", false));
            }
        }

        public string GetMainLabel(SystemConfiguration systemConfiguration)
        {
            if (systemConfiguration == null)
                systemConfiguration = DbLogon.SystemConfiguration;
            return systemConfiguration.CustomerSettings.MainLabel;
        }

        public string GetBranchLabel(SystemConfiguration systemConfiguration)
        {
            if (systemConfiguration == null)
                systemConfiguration = DbLogon.SystemConfiguration;
            return systemConfiguration.CustomerSettings.BranchLabel;
        }

        public string PhonePrompt1
        {
            get
            {
                // Unlike the other prompts, this one is read from RSYSCONFIG with key "6", while
                // the rest use POSCONFIG keys 83.2 to 83.5.
                return _phonePrompt1
                ?? (_phonePrompt1 = Get<string>(RSYSCONFIG, RSYSCONFIG, "6", "Phone 1", false));
            }
        }

        public string PhonePrompt2
        {
            get
            {
                return _phonePrompt2
                ?? (_phonePrompt2 = Get<string>(POSCONFIG, POSCONFIG, "83.2", "Phone 2", false));
            }
        }
        public string PhonePrompt3
        {
            get
            {
                return _phonePrompt3
                ?? (_phonePrompt3 = Get<string>(POSCONFIG, POSCONFIG, "83.3", "Fax", false));
            }
        }
        public string PhonePrompt4
        {
            get
            {
                return _phonePrompt4
                ?? (_phonePrompt4 = Get<string>(POSCONFIG, POSCONFIG, "83.4", "Phone 3", false));
            }
        }
        public string PhonePrompt5
        {
            get
            {
                return _phonePrompt5
                ?? (_phonePrompt5 = Get<string>(POSCONFIG, POSCONFIG, "83.5", "Phone 4", false));
            }
        }

        public string PhoneExt
        {
            get
            {
                return _phoneExt
                ?? (_phoneExt = Get<string>(POSCONFIG, POSCONFIG, "84", "1", false));
            }
        }

        public CustomerNameExport CustomerNameExport
        {
            get
            {
                // The stored string is read with "I" passed after the key and mapped by
                // CustomerNameExportExtensions.FromDatabaseString. The mapped enum, not the raw
                // string, is what gets cached.
                return (CustomerNameExport)(_customerNameExport
                ?? (_customerNameExport = CustomerNameExportExtensions.FromDatabaseString(GetPosConfig<string>(PosEqu.CustExportType, "I", false))));
            }
        }

        public CustomerContactType CustomerContactType
        {
            get
            {
                // This value is read from the BCOE order-entry section rather than from POS
                // configuration, converted by CustomerContactTypeHelper.FromDatabaseString, and
                // cached as the enum.
                return (CustomerContactType)(_customerContactType
                ?? (_customerContactType = CustomerContactTypeHelper.FromDatabaseString(
                Get<string>(BCOE, ORDERENTRY, "Customer Contact Values", "Do not allow Mailings or Calls", false))));
            }
        }
        #endregion

        #region Customer Fields


        /// <summary>
        /// These are the cache fields: null means the value has not been read yet, and Reset must
        /// clear each of them.
        /// </summary>
        private bool? _filterProspects = null;
        private bool? _importCustomerType = null;
        private string _mainLabel = null;
        private string _branchLabel = null;
        private string _standaloneLabel = null;
        private string _phonePrompt1 = null;
        private string _phonePrompt2 = null;
        private string _phonePrompt3 = null;
        private string _phonePrompt4 = null;
        private string _phonePrompt5 = null;
        private string _phoneExt = null;
        private CustomerNameExport? _customerNameExport = null;
        private CustomerContactType? _customerContactType = null;
        #endregion
    }
}
