using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Zenlavo.Settings
{
    public class SystemConfiguration
    {
        private UserList _zenlavoUser;
        private CommonSettings _commonSettings;
        private CustomerSettings _customerSettings;
        private PriceLevelSettings _priceLevelSettings;
        private AccountingSettings _accountingSettings;
        private OrderEntrySettings _orderEntry;
        private ProductSettings _productSettings;
        private InventorySettings _inventorySettings;
        private BidProSettings _bidProSettings;
        private CmmSettings _cmmSettings;
        private PricingTaggingSettings _pricingTaggingSettings;
        private GatewaySettings _gatewaySettings;
        private RecycleFeeSettings _recycleFeeSettings;
        private MobileSettings _mobileSettings;
        private EmailSettings _emailSettings;
        private SavedLayout _savedLayout;
        private PayrollSettings _payrollSettings;
        private ECSettings _ecSettings;
        private LicensingSettings _licensingSettings;
        private PaymentSettings _paymentSettings;
        private ScheduleProSettings _scheduleProSettings;
        private B2BDistSettings _b2bDistSettings;

        /// <summary>
        /// A null, empty or whitespace-only name falls back to the logged-on database user. Reset
        /// must run after Username is set, because every settings object is built with it.
        /// </summary>
        public SystemConfiguration(string username = null)
        {
            if (!string.IsNullOrWhiteSpace(username))
            {
                Username = username;
            }
            else
            {
                Username = DbLogon.Username;
            }
            Reset();
        }

        /// <summary>
        /// Assigned only by the static constructor.
        /// </summary>
        public static System.Version SqlServerVersion { get; private set; }

        /// <summary>
        /// NON ZENLAVO Model binary Version
        /// </summary>
        public static System.Version OrderEntryVersion { get; private set; }

        /// <summary>
        /// Zenlavo.Model binary version
        /// </summary>
        public static System.Version ModelVersion { get; private set; }

        static SystemConfiguration()
        {
            try
            {
                // Builds the four-part version from the file version fields of bcoe.exe in the
                // Zenlavo directory, not from this assembly.
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(DbLogon.ZenlavoDir, "bcoe.exe"));
                OrderEntryVersion = new System.Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
            }
            catch (Exception)
            {
                OrderEntryVersion = new System.Version(0, 0, 0, 0);
            }
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT SERVERPROPERTY('productversion') AS [Version]";
                    SqlServerVersion = new System.Version(SqlHelper.ExecuteScalar<string>(cmd, "0.0.0.0"));
                }
            }
            catch (Exception)
            {
                SqlServerVersion = new System.Version(0, 0, 0, 0);
            }
            try
            {
                // Version of the assembly that contains this class, as opposed to the bcoe.exe
                // file version above.
                ModelVersion = typeof(SystemConfiguration).Assembly.GetName().Version;
            }
            catch (Exception)
            {
                ModelVersion = new System.Version(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Reset the configuration objects.  The next time a configuration value is read
        /// it will read the configuration values from the database.
        /// </summary>
        public void Reset()
        {
            // Cleared and not created here; it is loaded by ZenlavoUser on its next access.
            _zenlavoUser = null;
            // Every settings object is replaced rather than cleared in place. A caller still
            // holding an object from before keeps that object's old cached values and has to read
            // the property again to see reloaded ones.
            _commonSettings = new CommonSettings(Username);
            _customerSettings = new CustomerSettings(Username);
            _priceLevelSettings = new PriceLevelSettings(Username);
            _accountingSettings = new AccountingSettings(Username);
            _orderEntry = new OrderEntrySettings(Username);
            _productSettings = new ProductSettings(Username);
            _inventorySettings = new InventorySettings(Username);
            _bidProSettings = new BidProSettings(Username);
            _cmmSettings = new CmmSettings(Username);
            _pricingTaggingSettings = new PricingTaggingSettings(Username);
            _gatewaySettings = new GatewaySettings(Username);
            _recycleFeeSettings = new RecycleFeeSettings(Username);
            _mobileSettings = new MobileSettings(Username);
            // The mobile settings also load their config file here, right after construction, so
            // that load repeats on every Reset.
            _mobileSettings.LoadConfigFile();
            _emailSettings = new EmailSettings(Username);
            _savedLayout = new SavedLayout(Username);
            _payrollSettings = new PayrollSettings(Username);
            _ecSettings = new ECSettings(Username);
            _licensingSettings = new LicensingSettings(Username);
            _paymentSettings = new PaymentSettings(Username);
            _scheduleProSettings = new ScheduleProSettings(Username);
            _b2bDistSettings = new B2BDistSettings(Username);
        }

        /// <summary>
        /// Assigned only in the constructor, so each settings object built by Reset uses the same
        /// name.
        /// </summary>
        public string Username { get; private set; }

        public UserList ZenlavoUser
        {
            get
            {
                if (_zenlavoUser == null)
                {
                    // Loaded on first access and kept until Reset sets the field back to null.
                    _zenlavoUser = UserList.Get(this.Username);
                }
                return _zenlavoUser;
            }
        }

        /// <summary>
        /// Each settings property returns the object built by the last Reset. None is null after
        /// construction, because Reset assigns every settings field.
        /// </summary>
        public CommonSettings CommonSettings
        {
            get
            {
                return _commonSettings;
            }
        }

        public CustomerSettings CustomerSettings
        {
            get
            {
                return _customerSettings;
            }
        }

        public PriceLevelSettings PriceLevelSettings
        {
            get
            {
                return _priceLevelSettings;
            }
        }

        public AccountingSettings AccountingSettings
        {
            get
            {
                return _accountingSettings;
            }
        }

        /// <summary>
        /// The property name differs from its type name, as LicenseSettings and B2BDist also do
        /// further down.
        /// </summary>
        public OrderEntrySettings OrderEntry
        {
            get
            {
                return _orderEntry;
            }
        }

        public ProductSettings ProductSettings
        {
            get
            {
                return _productSettings;
            }
        }

        public InventorySettings InventorySettings
        {
            get
            {
                return _inventorySettings;
            }
        }

        public BidProSettings BidProSettings
        {
            get
            {
                return _bidProSettings;
            }
        }

        public CmmSettings CmmSettings
        {
            get
            {
                return _cmmSettings;
            }
        }

        public PricingTaggingSettings PricingTaggingSettings
        {
            get
            {
                return _pricingTaggingSettings;
            }
        }

        public GatewaySettings GatewaySettings
        {
            get
            {
                return _gatewaySettings;
            }
        }

        public RecycleFeeSettings RecycleFeeSettings
        {
            get
            {
                return _recycleFeeSettings;
            }
        }

        public MobileSettings MobileSettings
        {
            get
            {
                return _mobileSettings;
            }
        }

        public EmailSettings EmailSettings
        {
            get
            {
                return _emailSettings;
            }
        }

        public SavedLayout SavedLayout
        {
            get
            {
                return _savedLayout;
            }
        }

        public PayrollSettings PayrollSettings
        {
            get
            {
                return _payrollSettings;
            }
        }

        public ECSettings ECSettings
        {
            get
            {
                return _ecSettings;
            }
        }

        public LicensingSettings LicenseSettings
        {
            get
            {
                return _licensingSettings;
            }
        }

        public PaymentSettings PaymentSettings
        {
            get
            {
                return _paymentSettings;
            }
        }

        public ScheduleProSettings ScheduleProSettings
        {
            get
            {
                return _scheduleProSettings;
            }
        }

        public B2BDistSettings B2BDist
        {
            get { return _b2bDistSettings; }
        }

    }
}
